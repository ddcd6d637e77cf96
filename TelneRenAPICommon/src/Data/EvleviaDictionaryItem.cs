/*
 * A dictionary entry written as an item element, with its id and display text as attributes.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "item")]
    public class EvleviaDictionaryItem : ISBASeriazable {
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string display { get; set; }
    }
}
