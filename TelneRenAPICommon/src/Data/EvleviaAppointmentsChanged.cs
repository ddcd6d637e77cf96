/*
 * Shapes the list of modified appointments. EvleviaGetChangedAppointments wraps a list whose items
 * are written as repeated modifiedAppointment elements directly under the modifiedAppointments
 * root. Each EvleviaGetChangedAppointment flattens appointment, provider, facility and patient
 * details into plain string properties. The constructor creates the list empty, so callers can add
 * to it without a null check, and an empty result still serializes as a bare root.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "modifiedAppointments")]
    public class EvleviaGetChangedAppointments : ISBASeriazable {
        [XmlElement(ElementName = "modifiedAppointment")]
        public List<EvleviaGetChangedAppointment> modifiedAppointmets { get; set; }
        public EvleviaGetChangedAppointments() {
            modifiedAppointmets = new List<EvleviaGetChangedAppointment>();
        }
    }

    /// <summary>
    /// Every member is a string, including start, stop and modification times, so their format is
    /// whatever the code that fills them writes; XmlSerializer leaves null members out.
    /// </summary>
    [XmlRoot(ElementName = "modifiedAppointment")]
    public class EvleviaGetChangedAppointment : ISBASeriazable {
        public string appointmentId { get; set; }
        public string encounterId { get; set; }
        public string apptTypeId { get; set; }
        public string apptTypeName { get; set; }
        public string status { get; set; }
        public string facilityId { get; set; }
        public string facilityName { get; set; }
        public string providerId { get; set; }
        public string providerName { get; set; }
        public string patientId { get; set; }
        public string apptStart { get; set; }
        public string apptStop { get; set; }
        public string notes { get; set; }
        public string lastModified { get; set; }
        public string lastModifiedBy { get; set; }
      
        // patient

        public string first { get; set; }
        public string middle { get; set; }
        public string last { get; set; }
        public string EMailAddress { get; set; }
        public string birthdDate { get; set; }
        
        public string primaryPhone { get; set; }
        public string primaryExt { get; set; }
        public string homePhone { get; set; }
        public string workPhone { get; set; }
        public string workExt { get; set; }
        public string sex { get; set; }
        public string ownerId { get; set; }
        public string apptKind { get; set; }
        public string addr1 { get; set; }
        public string addr2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
    }
}
