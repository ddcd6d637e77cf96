/*
 * Holds a postal address as seven string properties that XmlSerializer writes as child elements of
 * an <address> root, with zip and zip4 kept as separate strings.
 */
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    [XmlRoot(ElementName = "address")]
    public class EvleviaAddress: ISBASeriazable
    {
        public string addr1 { get; set; }
        public string addr2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string zip4 { get; set; }
        public string country { get; set; }
    }
}
