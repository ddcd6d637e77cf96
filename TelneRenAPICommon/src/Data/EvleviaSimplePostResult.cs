/*
 * Simple post result whose code and description default to the strings "0" and "ok", so an
 * untouched result reads as success.
 */
namespace TelneRen.API.Common.Data {

    //<requestAppointmentResult>
    //	<result value="0">Success</result>
    //</requestAppointmentResult >
    public class EvleviaSimplePostResult : ISBASeriazable {
        public EvleviaSimplePostResult() {
            code = "0";
            description = "ok";
        }
        public string code { get; set; } //0, 1  etc
        public string description { get; set; }
    }
}
