/*
 * Name-value pair; a null value is kept as an xsi:nil element rather than omitted.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    public class EvleviaNameValue : ISBASeriazable {
        public string name { get; set; }
        [XmlElement(IsNullable = true)]
        public string value { get; set; }
    }
}
