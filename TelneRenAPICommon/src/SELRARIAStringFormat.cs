/*
 * Output formats for string results, with Unknown as the zero default.
 */
namespace TelneRen.API.Common {
    public enum SELRARIAStringFormat {
        Unknown,
        Json,
        Xml,
        EscapedXml
    }
}
