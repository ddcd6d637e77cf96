/*
 * Light change check: under the changedPatientss root, each changedPatient element carries only a
 * patient id, a birthdate and a modification stamp, all as strings. The list starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "changedPatientss")]
    public class EvleviaCheckChangedPatients : ISBASeriazable {
        [XmlElement(ElementName = "changedPatient")]
        public List<EvleviaCheckChangedPatient> changedPatients { get; set; }

        public EvleviaCheckChangedPatients() {
            changedPatients = new List<EvleviaCheckChangedPatient>();
        }
    }

    [XmlRoot(ElementName = "changedPatient")]
    public class EvleviaCheckChangedPatient : ISBASeriazable {
        public string PatientId { get; set; }
        public string Birthdate { get; set; }
        public string ModifyTimestamp { get; set; }
    }
}
