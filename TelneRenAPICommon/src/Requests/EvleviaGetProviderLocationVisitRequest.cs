/*
 * Holds provider, location and visit-type filters plus flags for new and existing patients. Only
 * filterVisitType and lang get constructor defaults; the rest stay null until set.
 */
using System.Web;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetProviderLocationVisitRequest : ISBASeriazable
    {
        /* <providerLocVisit> ! <extProviderId> ! <extLocationId> ! <extVisitTypeId> ! <newPatients> ! <existingPatients>
        ! <filtervisittype>! <lang>
        */

        public string extProviderId { get; set; }
        public string extLocationId { get; set; }
        public string extVisitTypeId { get; set; }
        public string newPatients { get; set; }
        public string existingPatients { get; set; } // {newPatients ="Y", existingPatients"Y"}
        public string filterVisitType { get; set; }
        public string lang { get; set; }

        public EvleviaGetProviderLocationVisitRequest()
        {
            filterVisitType = "";
            lang = "en";
        }
    }
}
