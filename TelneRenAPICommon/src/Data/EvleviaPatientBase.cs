/*
 * Shared patient fields used by EvleviaPatient: identifiers, name, birthdate, demographics and the
 * nested address and contactInfo objects. All scalar values are strings, so the class checks
 * neither format nor presence.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    public class EvleviaPatientBase : ISBASeriazable {
        public string patientID { get; set; }
        public string patientNbr { get; set; }
        public string last { get; set;}
        public string first { get; set; }
        public string middle { get; set; }
        public string birthdate { get; set; }
        public string sex { get; set; }
        public string SSN { get; set; }
        public string race { get; set; }
        public string maritalStatus { get; set; }
        public string preferredLanguage { get; set; }
        public string ethnicity { get; set; }
        public EvleviaAddress address { get; set; }
        public EvleviaContactInfo contactInfo { get; set; }
    }
}
