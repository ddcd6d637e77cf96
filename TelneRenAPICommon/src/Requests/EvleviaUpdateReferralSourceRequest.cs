/*
 * Holds a referral-source update for a patient and an appointment as seven strings, each null
 * until set; the XML root is the class name.
 */
using System.Web;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaUpdateReferralSourceRequest : ISBASeriazable
    {
        public string patientId { get; set; }
        public string appointmentid { get; set; }
        public string patientdob { get; set; }    
        public string sourceId { get; set; }
        public string sourceName { get; set; }
        public string details { get; set; }
        public string refProviderId { get; set; }
    }
}
