using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Posts education documents for one patient.
    /// </summary>
    [XmlRoot(ElementName = "patientEducationalDocuments")]
    public class EvleviaPostPatientEducatioDocumentsRequest : EvleviaPatientDocument, ISBASeriazable
    {
        [XmlArray(ElementName = "educationalDocuments"), XmlArrayItem(ElementName = "educationalDocument")]
        public List<EvleviaEducationalDocument> educationalDocuments { get; set; }

        /// <summary>
        /// Replaces the base EvleviaPatientBase with an EvleviaPatient instance, and starts the document
        /// list empty rather than null.
        /// </summary>
        public EvleviaPostPatientEducatioDocumentsRequest()
        {
            patientInfo = new EvleviaPatient();
            educationalDocuments = new List<EvleviaEducationalDocument>();
        }
    }
}
