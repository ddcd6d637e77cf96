/*
 * One language entry under a language root, with lang and name written as child elements.
 */
using System.Xml.Serialization;

 namespace TelneRen.API.Common.Data {

    [XmlRoot(ElementName = "language")]
    public class EvleviaPracticeLanguage : ISBASeriazable {
        //		<language selected =”0” lang =”en”>English</language>
        public string lang { get; set; }
        public string name {  get; set; }
    }
}
