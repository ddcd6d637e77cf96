/*
 * Checks the shared helpers directly, with no service running: payload encryption and hashing,
 * JSON writing and input format detection, phone and boolean parsing, enum properties read from
 * raw contract fields, and loading education documents from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using TelneRen.API.Common.Requests;
using Xunit;

namespace TelneRen.API.Tests
{
    /// <summary>
    /// The rules of the common and EMR parts that every call rests on.
    /// </summary>
    public class CommonRuleTests
    {
        [Fact]
        public void payloadEncryptionRoundTripsAndTheHashIgnoresLineBreaks()
        {
            // Umlauts, a dash, Japanese characters, a check mark and JSON quotes make the round
            // trip cover multi-byte UTF-8 text.
            var text = "Ärztliche Nachricht – 日本語 ✓ {\"a\":1}";
            // Each cipher pair must give back the exact text when the same key and token are used
            // on both sides.
            Assert.Equal(text, EvleviaEncryption.decryptPayload(EvleviaEncryption.encryptPayload(text, "key one", "token two"), "key one", "token two"));
            Assert.Equal(text, EvleviaEncryption.decryptPayloadAes(EvleviaEncryption.encryptPayloadAes(text, "key one", "token two"), "key one", "token two"));
            // The line breaks, and the indentation after them, make no difference to the hash,
            // while one changed character does.
            Assert.Equal(EvleviaEncryption.getSha512Hash("<a><b>x</b></a>"), EvleviaEncryption.getSha512Hash("<a>\r\n  <b>x</b>\n</a>"));
            Assert.NotEqual(EvleviaEncryption.getSha512Hash("<a>x</a>"), EvleviaEncryption.getSha512Hash("<a>y</a>"));
        }

        [Fact]
        public void jsonListsCanLeaveNullsOutAndFormatsAreTold()
        {
            var locations = new List<EvleviaLocation> { new EvleviaLocation { facilityId = "office1" } };
            // as XmlSerializer leaves its assembly while it emits it on another thread
            AppDomain.CurrentDomain.DefineDynamicAssembly(new System.Reflection.AssemblyName("Unfinished"), System.Reflection.Emit.AssemblyBuilderAccess.Run)
                .DefineDynamicModule("Unfinished").DefineType("Unfinished.Writer");
            // Passing false leaves null members out of the JSON; the default writes them as null.
            Assert.Equal("[{\"facilityId\":\"office1\"}]", locations.apiGenerateJsonList(false));
            Assert.Contains("\"name\":null", locations.apiGenerateJsonList());
            // Leading whitespace is skipped before the format is judged, escaped XML is told apart
            // from XML, and text that is neither gives Unknown.
            Assert.Equal(SELRARIAStringFormat.Json, " [1]".intputStringFormat());
            Assert.Equal(SELRARIAStringFormat.Xml, "<a/>".intputStringFormat());
            Assert.Equal(SELRARIAStringFormat.EscapedXml, "&lt;a/&gt;".intputStringFormat());
            Assert.Equal(SELRARIAStringFormat.Unknown, "plain".intputStringFormat());
        }

        [Fact]
        public void phonesAndBooleansAreRead()
        {
            // Ten digits are formatted without a country code; eleven starting with 1 get "+1"
            // unless false is passed.
            Assert.Equal("(800) 555-1212", "800-555-1212".apiFormatPhone());
            Assert.Equal("+1(800) 555-1212", "1 800 555 1212".apiFormatPhone());
            Assert.Equal("(800) 555-1212", "18005551212".apiFormatPhone(false));
            // Seven digits give an empty string; true drops the leading 1 of an eleven-digit
            // number.
            Assert.Equal("", "555-1212".apiSanitizePhone());
            Assert.Equal("8005551212", "18005551212".apiSanitizePhone(true));
            // The text is trimmed and its case ignored; the argument is the value returned for
            // unreadable text, so "n" still reads false while "maybe" gives the fallback.
            Assert.True(" Yes ".apiGetBooleanValue());
            Assert.False("n".apiGetBooleanValue(true));
            Assert.True("maybe".apiGetBooleanValue(true));
        }

        [Fact]
        public void contractsReadTheirEnumsFromRawValues()
        {
            // A format ID with no matching value gives Unknown rather than an error.
            Assert.Equal(EmrDocumentFormats.Unknown, new EvleviaChartDocument { formatTypeId = 42 }.formatType);
            Assert.Equal(EVLEVIAGetImageResponseMode.Url, new EvleviaGetImageRequest { mode = "U" }.responseMode);
            // A single letter or a short code picks the image mode or entity, and an unknown
            // letter gives Unknown.
            Assert.Equal(EVLEVIAGetImageResponseMode.Unknown, new EvleviaGetImageRequest { mode = "x" }.responseMode);
            Assert.Equal(EVLEVIAGetImagesEntityType.Provider, new EvleviaGetImageRequest { type = "PRV" }.entityType);
            Assert.Equal(EVLEVIAGetImagesEntityType.Location, new EvleviaGetImageRequest { type = "l" }.entityType);
        }

        [Fact]
        public void educationDocumentsAreReadFromTextAndBinaryFiles()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The upper-case extension still counts as a text file.
            File.WriteAllText(Path.Combine(folder, "advice.TXT"), "Quit smoking");
            File.WriteAllBytes(Path.Combine(folder, "leaflet.pdf"), new byte[] { 37, 80, 68, 70, 0, 255 });

            var text = EvleviaEducationalDocument.getEducationDocumentFromFile(Path.Combine(folder, "advice.TXT"));
            Assert.Equal(EmrDocumentFormats.TextFile, text.formatType);
            Assert.Equal("Quit smoking", text.fileContent);
            // Without a name, documentName is the file name with its extension.
            Assert.Equal("advice.TXT", text.documentName);
            Assert.Equal(EmrEducationDocumentTypes.EducationDocument, text.documentType);

            var binary = EvleviaEducationalDocument.getEducationDocumentFromFile(Path.Combine(folder, "leaflet.pdf"), "Leaflet");
            Assert.Equal(EmrDocumentFormats.BinaryFile, binary.formatType);
            // Binary files are stored as base64: six bytes make eight characters with no padding,
            // because six is a multiple of three.
            Assert.Equal("JVBERgD/", binary.fileContent);
            Assert.False(string.IsNullOrEmpty(binary.mimeType));
            // A missing file gives null, not an exception.
            Assert.Null(EvleviaEducationalDocument.getEducationDocumentFromFile(Path.Combine(folder, "missing.pdf")));
        }
    }
}
