/*
 * Returns registrations, each pairing extended patient details with a list of pghd items given by
 * name, instruction and url. The extended patient adds nickname and employment fields to
 * EvleviaPatientBase.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "registrationData")]
    public class EvleviaGetRegistrationResponse : ISBASeriazable
    {
        /// <summary>
        /// No constructor creates these lists, so registrations and pghdData stay null until set or
        /// deserialized.
        /// </summary>
        [XmlArray(ElementName = "registrations"), XmlArrayItem(ElementName = "registration")]
        public List<EvleviaGetRegistrationItem> registrations { get; set; }
    }

    public class EvleviaGetRegistrationItem : ISBASeriazable
    {
        [XmlElement(ElementName = "patientInfo")]
        public EvleviaRegistrationPatientEx patientInfo { get; set; }

        [XmlArray(ElementName = "pghdData"), XmlArrayItem(ElementName = "pghdItem")]
        public List<EvleviaPghdItem> pghdData { get; set; }
    }

    public class EvleviaRegistrationPatientEx : EvleviaPatientBase
    {
        public string nickName { get; set; }
        public string employmentStatus { get; set; }
        public string employerName { get; set; }
        public string employerPhone { get; set; }
    }

    public class EvleviaPghdItem : ISBASeriazable
    {
        public string name { get; set; }
        public string instruction { get; set; }
        public string url { get; set; }
    }
}
