/*
 * Holds patient ids and a last-modified start and end as strings, all null until set.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaCheckChangedAppointmentsRequest : ISBASeriazable
    {
        public string patientIds { get; set; }

        public string apptLastModifiedStart { get; set; }

        public string apptLastModifiedEnd { get; set; }

        public EvleviaCheckChangedAppointmentsRequest() { }
    }
}
