/*
 * Extends the common post response with a list of article links, each pairing a documentId with an
 * articleId as XML attributes; the list is null until set.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postEducationalDocumentsResponse")]
    public class EvleviaPostEducationalDocumentsResponse : EvleviaPostCommonResponse, ISBASeriazable
    {
        [XmlArray(ElementName = "articles"), XmlArrayItem(ElementName = "article")]
        public List<EvleviaAssignedArtice> articles { get; set; }
    }

    public class EvleviaAssignedArtice : ISBASeriazable
    {
        [XmlAttribute]
        public string documentId { get; set; }

        [XmlAttribute]
        public string articleId { get; set; }
    }

}
