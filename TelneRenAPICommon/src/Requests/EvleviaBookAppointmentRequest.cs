/*
 * Holds booking input as string properties. With no XmlRoot, XmlSerializer reads and writes a root
 * named after the class, and element names must match the property names case-sensitively.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    // input xml
    /*
        <bookAppointment>
            <patientId>3547</patientId>
            <appstartdate>2017-03-20 08:00AM</appstartdate>
            <facilityId>3334</facilityId>
            <appenddate>2017-03-20 08:30AM</appenddate>
            <visittypeId>5</visittypeId>
            <providerId>1867</providerId>
            <refProviderId>1867</refProviderId>
            <notes>Test Scheduled Appointment</notes>
        </bookAppointment>
    */
    public class EvleviaBookAppointmentRequest : ISBASeriazable
    {
        public string patientid { get; set; }    
        public string patientdob { get; set; }    
        public string appstartdate { get; set; }    
        public string appenddate { get; set; }    
        public string facilityid { get; set; }    
        public string visittypeid { get; set; }    
        public string providerId { get; set; }    
        public string refProviderId { get; set; }    
        public string notes { get; set; }    
        public string createdby { get; set; }    

        /// <summary>
        /// Leaves every property null, and XmlSerializer omits null strings when writing.
        /// </summary>
        public EvleviaBookAppointmentRequest()
        {
        }
    }
}
