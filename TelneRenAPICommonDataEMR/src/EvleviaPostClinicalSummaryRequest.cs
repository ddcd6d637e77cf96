/*
 * Posts a clinical summary document under the patientClinicalSummary root, along with the
 * inherited appointment and patient fields.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "patientClinicalSummary")]
    public class EvleviaPostClinicalSummaryRequest : EvleviaPatientDocument, ISBASeriazable
    {
        [XmlElement(ElementName = "clinicalSummaryDocument")]
        public EvleviaClinicalSummaryDocument clinicalSummaryDocument { get; set; }

        public EvleviaPostClinicalSummaryRequest()
        {
            // Replaces the patient created by the base constructor with another plain
            // EvleviaPatientBase.
            patientInfo = new EvleviaPatientBase();
        }
    }
}
