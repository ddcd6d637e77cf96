/*
 * Patient list under a patients root, with repeated patient elements. EvleviaPatient extends the
 * shared fields of EvleviaPatientBase with marketing and referring-provider values as strings. The
 * list starts empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "patients")]
    public class EvleviaPatients : ISBASeriazable {
        [XmlElement(ElementName = "patient")]
        public List<EvleviaPatient> patients { get; set; }
        public EvleviaPatients() {
            patients = new List<EvleviaPatient>();
        }
    }

    [XmlRoot(ElementName = "patient")]
    public class EvleviaPatient : EvleviaPatientBase, ISBASeriazable {
        public string MarketingPlanId { get; set; }
        public string MarketingComments { get; set; }
        public string MarketingDetails { get; set; }
        public string ReferringProviderId { get; set; }
    }
}
