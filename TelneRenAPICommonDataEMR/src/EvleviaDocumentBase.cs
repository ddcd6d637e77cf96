/*
 * Holds shared document fields: id, names, MIME type, a numeric format id with an enum view,
 * content text and creation time; clinical documents add an xsltType string.
 */
using System;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    public abstract class EvleviaDocumentBase
    {
        public string documentId { get; set; }
        public string documentName { get; set; }
        public string originalFileName { get; set; }
        public string mimeType { get; set; }
        public int formatTypeId { get; set; }
        public string fileContent { get; set; }
        public DateTime? createdTs { get; set; }

        [XmlIgnore, ScriptIgnore]
        public EmrDocumentFormats formatType
        {
            get
            {
                // Ids outside EmrDocumentFormats, e.g. 0 or 7, read back as Unknown, while 2 gives
                // TextFile; only the int itself is serialized.
                return Enum.IsDefined(typeof(EmrDocumentFormats), formatTypeId) ? (EmrDocumentFormats)formatTypeId : EmrDocumentFormats.Unknown;
            }

            set { formatTypeId = (int)value; }
        }

        public EvleviaDocumentBase()
        {
            // Each new instance gets a fresh GUID string, so a document has an id before any other
            // field is set.
            documentId =Guid.NewGuid().ToString();
        }
    }

    public abstract class EvleviaClinicalDocument : EvleviaDocumentBase, ISBASeriazable
    {
        public string xsltType { get; set; }
    }
}
