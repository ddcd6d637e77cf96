/*
 * Carries a cancellation request as strings for the appointment, the patient's identity, a reason
 * and notes. Without an XmlRoot the XML root is the class name, and the empty constructor leaves
 * every property null.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    // input xml
    /*
        <cancelAppointment>
            <appointmentId>13411</appointmentId>
            <patientdob>1987-04-12</patientdob>
            <reason>Reason for Cancellation</reason>
            <notes>Test Cancel Appointment Notes</notes>
        </cancelAppointment>
    */
    public class EvleviaCancelAppointmentRequest : ISBASeriazable
    {
        public string appointmentid { get; set; }    
        public string patientdob { get; set; }        
        public string patientid { get; set; }    
        public string reason { get; set; }    
        public string notes { get; set; }    

        public EvleviaCancelAppointmentRequest()
        {   }
    }
}
