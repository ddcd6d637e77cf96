/*
 * Code list shaped as a dictionary root holding repeated item elements, each with id, description,
 * abbreviation and active as attributes rather than child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "dictionary")]
    public class EvleviaCodeValues : ISBASeriazable {
        [XmlElement(ElementName = "item")]
        public List<EvleviaCodeValue> items { get; set; }
        /// <summary>
        /// The list starts empty, so items can be added at once.
        /// </summary>
        public EvleviaCodeValues() {
            items = new List<EvleviaCodeValue>();
        }
    }

    [XmlRoot(ElementName = "item")]
    public class EvleviaCodeValue : ISBASeriazable {
        [XmlAttribute]
        public string id { get; set; }
        [XmlAttribute]
        public string description { get; set; }
        //		<item id =”mochild” description =“Mother$apost;s Child” abbreviation =”MC” active =”1” />
        [XmlAttribute]
        public string abbreviation { get; set; }
        [XmlAttribute]
        public string active { get; set; }
    }
}
