/*
 * Holds filters for changed appointments as strings. Only the three Y/N flags get constructor
 * defaults; every other property stays null, so XmlSerializer omits it and JSON written without
 * nulls drops it.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetChangedAppointmentsRequest : ISBASeriazable
    {
        public string appStartDate { get; set; }
        public string appEndDate { get; set; }
        public string appTypes { get; set; }
        public string retrieveCancelled { get; set; }
        public string facilityIds { get; set; }
        public string patientIds { get; set; }
        public string appointmentIds { get; set; }
        public string patientDob { get; set; }
        public string providerIds { get; set; }
        public string onePerPatient { get; set; }
        public string newPatientsOnly { get; set; }
        public string apptLastModifiedStart { get; set; }

        public string apptLastModifiedEnd { get; set; }

        public EvleviaGetChangedAppointmentsRequest()
        {
            retrieveCancelled = "Y";
            onePerPatient = "N";
            newPatientsOnly = "N";
        }
    }
}
