/*
 * Common request fields: a patient id, plus lang and selfOnly defaulting to "en" and "0".
 */
namespace TelneRen.API.Common.Data {
    public class EvleviaR10CommonRequest : ISBASeriazable {
        public string patientId { get; set; }
        public string lang { get; set; }
        public string selfOnly { get; set; }
        public EvleviaR10CommonRequest() {
            lang = "en";
            selfOnly = "0";
        }
    }
}
