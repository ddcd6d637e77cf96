/*
 * Carries the appointment fields shared with derived types: identifiers, type, status, facility,
 * provider, start, stop and notes. It has no XmlRoot, so when serialized directly its root element
 * is the class name.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    public class EvleviaAppointmentBase : ISBASeriazable
    {
        public string AppointmentId { get; set; }
        public string EncounterId { get; set; }
        public string PatientId { get; set; }
        public string ApptTypeId { get; set; }
        public string Status { get; set; }
        public string FacilityId { get; set; }
        public string ProviderId { get; set; }
        public string ApptStart { get; set; }
        public string ApptStop { get; set; }
        public string Notes { get; set; }
    }
}
