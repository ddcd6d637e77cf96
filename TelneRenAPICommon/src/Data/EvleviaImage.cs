/*
 * Image reply whose status starts at 0 and "SUCCESS". Metadata and status go out as attributes of
 * the image element, while content, the only child element, is carried as a string.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "image")]
    public class EvleviaImage : ISBASeriazable {
        public EvleviaImage() {
            statusCode = 0;
            statusMsg = "SUCCESS";
        }

        [XmlAttribute]
        public string mimeType { get; set; }
        [XmlAttribute]
        public string fileName { get; set; }
        [XmlAttribute]
        public int fileSize { get; set; }
        [XmlAttribute]
        public string description { get; set; }

        [XmlAttribute]
        public int statusCode { get; set; }
        [XmlAttribute]
        public string statusMsg { get; set; }

        public string content { get; set; }
    }
}
