using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Root of the patient chart post, with the patient and appointment fields inherited from
    /// EvleviaPatientDocument.
    /// </summary>
    [XmlRoot(ElementName = "patientChart")]
    public class EvleviaPostPatientChartRequest : EvleviaPatientDocument, ISBASeriazable
    {
        [XmlElement(ElementName = "chart")]
        public EvleviaChartDocument chartDocument { get; set; }

        /// <summary>
        /// This repeats the base constructor's assignment, which has already run.
        /// </summary>
        public EvleviaPostPatientChartRequest()
        {
            patientInfo = new EvleviaPatientBase();
        }
    }
}
