/*
 * Contact details: EvleviaContactInfoBase holds phone numbers and email, and EvleviaContactInfo
 * adds fax, web, social and opt-in fields on top. Both map to a contactInfo root, and every value
 * is a string written as a child element.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "contactInfo")]
    public class EvleviaContactInfoBase : ISBASeriazable {
        public string phone { get; set; }
        public string phoneExt { get; set; }
        public string cell { get; set; }

        public string home { get; set; }
        public string work { get; set; }
        public string workExt { get; set; }
        public string altPhone { get; set; }
        public string email { get; set; }
    }

    [XmlRoot(ElementName = "contactInfo")]
    public class EvleviaContactInfo : EvleviaContactInfoBase, ISBASeriazable {
        public string fax { get; set; }
        public string url { get; set; }
        public string twitter { get; set; }
        public string facebook { get; set; }
        public string cellOptIn { get; set; }
        public string emailOptIn { get; set; }
    }
}
