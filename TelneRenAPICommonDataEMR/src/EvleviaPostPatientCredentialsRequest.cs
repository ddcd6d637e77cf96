using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Portal credentials for a patient, with the patient fields inherited from EvleviaPatientBase.
    /// </summary>
    [XmlRoot(ElementName = "patientCredentials")]
    public class EvleviaPostPatientCredentialsRequest : EvleviaPatientBase, ISBASeriazable
    {
        public string portalLoginName { get; set; }
        public string portalPassword { get; set; }
        public string practiceToken { get; set; }

        /// <summary>
        /// The flags are strings, so the serializer does not check their values.
        /// </summary>
        public string sendSms { get; set; }
        public string sendEmail { get; set; }
   }
}
