/*
 * Carries a confirmation request as four strings. The empty constructor leaves them null, so
 * XmlSerializer omits any that are never set, and the root element is the class name.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    // input xml
    /*
        <confirmAppointment>
            <appointmentId>13411</appointmentId>
            <patientdob>1987-04-12</patientdob>
            <patientId>6151</patientId>
            <notes>customer notes as needed.</notes>
        </confirmAppointment>
    */
    public class EvleviaConfirmAppointmentRequest : ISBASeriazable
    {
        public string appointmentid { get; set; }    
        public string patientdob { get; set; }    
        public string patientid { get; set; }    
        public string notes { get; set; }    

        public EvleviaConfirmAppointmentRequest()
        {   }
    }
}
