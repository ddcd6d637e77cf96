/*
 * Light appointment change check: under changedAppointments, each changedAppointment element
 * carries only an appointment id, a patient id, a birthdate and a modification stamp, as strings.
 * The list is created empty, so an empty check still serializes as an empty root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "changedAppointments")]
    public class EvleviaCheckChangedAppointments : ISBASeriazable {
        [XmlElement(ElementName = "changedAppointment")]
        public List<EvleviaCheckChangedAppointment> changedAppointments { get; set; }

        public EvleviaCheckChangedAppointments() {
            changedAppointments = new List<EvleviaCheckChangedAppointment>();
        }
    }

    [XmlRoot(ElementName = "changedAppointment")]
    public class EvleviaCheckChangedAppointment : ISBASeriazable {
        public string AppointmentId { get; set; }
        public string PatientId { get; set; }
        public string Birthdate { get; set; }
        public string ModifyTimestamp { get; set; }
    }
}
