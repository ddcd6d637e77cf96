/*
 * Holds patient ids and a patient last-modified start and end as strings, all null until set.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaCheckChangedPatientsRequest : ISBASeriazable
    {
        public string patientIds { get; set; }

        public string patientLastModifiedStart { get; set; }

        public string patientLastModifiedEnd { get; set; }

        public EvleviaCheckChangedPatientsRequest() { }
    }
}
