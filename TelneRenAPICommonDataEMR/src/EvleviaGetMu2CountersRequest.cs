/*
 * Carries a provider id and reporting and activity start and end values as plain strings in XML
 * elements; no dates are parsed or checked here.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "MU2CountersRequest")]
    public class EvleviaGetMu2CountersRequest : ISBASeriazable
    {
        [XmlElement]
        public string providerId { get; set; }

        [XmlElement]
        public string reportingStart { get; set; }

        [XmlElement]
        public string reportingEnd { get; set; }

        [XmlElement]
        public string activityStart { get; set; }

        [XmlElement]
        public string activityEnd { get; set; }
    }
}
