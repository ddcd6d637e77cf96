/*
 * Wraps a list of educational documents under the sharedtEducationalDocuments root; the
 * constructor starts the list empty rather than null, so items can be added straight away.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "sharedtEducationalDocuments")]
    public class SharedEducationalDocumentsRequest : ISBASeriazable
    {
        [XmlArray(ElementName = "sharedDocuments"), XmlArrayItem(ElementName = "sharedDocument")]
        public List<EvleviaEducationalDocument> sharedDocuments { get; set; }

        public SharedEducationalDocumentsRequest()
        {
            sharedDocuments = new List<EvleviaEducationalDocument>();
        }
    }
}
