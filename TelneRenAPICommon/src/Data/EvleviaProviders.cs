/*
 * Provider list: repeated provider elements under providers, each with name, credentials,
 * specialty, demographics, address, contact info and a nested visitTypes list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    // Providers(s)

    [XmlRoot(ElementName = "providers")]
    public class EvleviaProviders : ISBASeriazable {
        [XmlElement(ElementName = "provider")]
        public List<EvleviaProvider> providers { get; set; }
        public EvleviaProviders() {
            providers = new List<EvleviaProvider>();
        }
    }

    [XmlRoot(ElementName = "provider")]
	public class EvleviaProvider : ISBASeriazable {
        public string providerId { get; set; }
        public string last { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string credentials { get; set; }
        public string specialty { get; set; }
        public string abbreviation { get; set; }
        public string active { get; set; }
        public string birthdate { get; set; }
        public string sex { get; set; }

        public EvleviaAddress address { get; set; }
        public string providerType { get; set; }
        public EvleviaContactInfo contactInfo { get; set; }

        /// <summary>
        /// Visit types sit inside a visitTypes wrapper, one visitType element each. No constructor
        /// sets this list, so it stays null until assigned, and XmlSerializer then leaves it out of
        /// the XML.
        /// </summary>
        [XmlArray(ElementName = "visitTypes")]
        [XmlArrayItem(ElementName = "visitType")]
        public List<EvleviaVisitType> visitTypes { get; set; }

    }
}
