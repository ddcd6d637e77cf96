/*
 * Payload for a booked appointment, written as a bookAppointment element with the appointmentId as
 * an attribute.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    //		<bookAppointment appointmentId =” 100596”/>

    [XmlRoot(ElementName = "bookAppointment")]
    public class EvleviaBookAppointment : ISBASeriazable {
        [XmlAttribute]
        public string appointmentId { get; set; }
    }
}
