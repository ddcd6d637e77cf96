/*
 * Extends the base appointment with patient details, ownership, marketing and referral fields,
 * serialized under an <appointment> root, where the inherited properties appear as sibling
 * elements. Every value, including the timestamps and the birthdate, is a raw string, so nothing
 * is parsed or validated when XML or JSON is read or written.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    [XmlRoot(ElementName = "appointment")]
    public class EvleviaAppointment: EvleviaAppointmentBase, ISBASeriazable
    {
        public string LastModified { get; set; }
        public string LastModifiedBy { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string last { get; set; }
        public string EMailAddress { get; set; }
        public string Birthdate { get; set; }
        public string PrimaryPhone { get; set; }
        public string sex { get; set; }
        public string OwnerId { get; set; }
        public string ApptKind { get; set; }
        public string MarketingPlanId { get; set; }
        public string MarketingComments { get; set; }
        public string MarketingDetails { get; set; }
        public string ReferringProviderId { get; set; }
        public string ModifyTimestamp { get; set; }
    }
}
