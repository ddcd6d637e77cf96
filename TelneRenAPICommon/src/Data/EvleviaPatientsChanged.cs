/*
 * List of modified patients returned under the mmodifiedPatients root, each written as a repeated
 * modifiedPatient element. Each EvleviaGetChangedPatient flattens an appointment with its facility
 * and provider, the patient's name, contact and address details, separate created and
 * last-modified stamps for patient and appointment, and marketing and referral values into string
 * properties. The constructor creates the list empty, so items can be added directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "mmodifiedPatients")]
    public class EvleviaGetChangedPatients : ISBASeriazable {
        [XmlElement(ElementName = "modifiedPatient")]
        public List<EvleviaGetChangedPatient> modifiedPatients { get; set; }
        public EvleviaGetChangedPatients() {
            modifiedPatients = new List<EvleviaGetChangedPatient>();
        }
    }

    [XmlRoot(ElementName = "modifiedPatient")]
    public class EvleviaGetChangedPatient : ISBASeriazable {
        public string appointmentId { get; set; }
        public string apptTypeId { get; set; }
        public string apptTypeName { get; set; }
        public string apptStart { get; set; }
        public string apptStop { get; set; }
        public string facilityId { get; set; }
        public string facilityName { get; set; }
        public string providerId { get; set; }
        public string providerName { get; set; }
        public string patientId { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string last { get; set; }
        public string emailAddress { get; set; }
        public string birthDate { get; set; }
        public string primaryPhone { get; set; }
        public string primaryExt { get; set; }
        public string homePhone { get; set; }
        public string workPhone { get; set; }
        public string workExt { get; set; }
        public string sex { get; set; }
        public string addr1 { get; set; }
        public string addr2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }

        /// <summary>
        /// The patient and the appointment each carry their own created and modified stamps, which
        /// keeps the two changes apart. Because they are strings, their format is whatever the code
        /// that fills them writes.
        /// </summary>
        public string patientLastModified { get; set; }
        public string patientCreated { get; set; }
        public string apptLastModified { get; set; }
        public string apptCreated { get; set; }

        public string marketingPlanId { get; set; }
        public string marketingComments { get; set; }
        public string marketingDetails { get; set; }
        public string referringProviderId { get; set; }
    }
}
