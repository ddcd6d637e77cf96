/*
 * Describes an educational document and builds one from a file on disk. The factory picks the
 * format from the file extension. It reads the file as text for known text extensions and as
 * base64 bytes for everything else, then stamps the creation time and the EducationDocument type.
 */
using System;
using System.IO;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "educationalDocument")]
    public class EvleviaEducationalDocument : EvleviaDocumentBase, ISBASeriazable
    {
        public int documentTypeId { get; set; }
        public string isPrivate { get; set; }

        [XmlIgnore, ScriptIgnore]
        public EmrEducationDocumentTypes documentType
        {
            get
            {
                // Unmapped ids, such as the default 0, read back as Unknown rather than as an
                // undefined enum value.
                return Enum.IsDefined(typeof(EmrEducationDocumentTypes), documentTypeId) ? (EmrEducationDocumentTypes)documentTypeId : EmrEducationDocumentTypes.Unknown;
            }

            set { documentTypeId = (int)value; }
        }

        /// <summary>
        /// Returns null for an empty name, a missing file, or a file with no extension; a given
        /// description becomes documentName in place of the file name.
        /// </summary>
        public static EvleviaEducationalDocument getEducationDocumentFromFile(string fileName, string description = null, bool forceBase64 = false)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            var fileInfo = new FileInfo(fileName);

            if (!File.Exists(fileInfo.FullName))
                return null;

            var document = new EvleviaEducationalDocument();
            // The extension is lower-cased, so .TXT and .txt fall into the same case below.
            var extension = SelraRiaHelpers.apiEmptyIfNull(Path.GetExtension(fileInfo.FullName)).ToLower();

            if (string.IsNullOrEmpty(extension))
                return null;

            document.originalFileName = Path.GetFileName(fileInfo.FullName);

            document.mimeType = SelraRiaHelpers.getMimeTypeFromRegistry(extension, "application/octet-stream");
            document.documentName = description ?? document.originalFileName;

            switch (extension)
            {
                case ".txt":
                case ".rtf":
                case ".xml":
                case ".html":
                case ".htm":
                case ".log":
                case ".lst":
                case ".xls":  
                case ".xsd":  
                case ".eml":
                    document.formatType = EmrDocumentFormats.TextFile;
                    break;

                default:
                    document.formatType = EmrDocumentFormats.BinaryFile;
                    break;
            }

            // Text files keep their raw text unless forceBase64 asks for that text to be base64
            // encoded; every other file is read as bytes and base64 encoded.
            if (document.formatType == EmrDocumentFormats.TextFile)
            {
                document.fileContent = File.ReadAllText(fileInfo.FullName);

                if(forceBase64)
                    document.fileContent = EvleviaEncryption.apiGetBase64String(document.fileContent);
            }
            else
            {
                document.fileContent = EvleviaEncryption.apiGetBase64String(File.ReadAllBytes(fileInfo.FullName));
            }

            // Uses local time, not UTC.
            document.createdTs = DateTime.Now;
            document.documentType = EmrEducationDocumentTypes.EducationDocument;

            return document;
        }

    }
}
