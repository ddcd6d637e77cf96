/*
 * Serializes available functions as repeated <availableFunction> elements directly under
 * <availableFunctions>, with each function's name and expiry time written as XML attributes rather
 * than child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    [XmlRoot(ElementName = "availableFunctions")]
    public class EvleviaAvailabeFunctions : ISBASeriazable
    {
        [XmlElement("availableFunction")]
        public List<EvleviaAvailableFunction> availableFunctions { get; set; }

        public EvleviaAvailabeFunctions()
        {
            availableFunctions = new List<EvleviaAvailableFunction>();
        }
    }

    /// <summary>
    /// This root name applies only when a single function is serialized on its own; inside the list
    /// the XmlElement name is used.
    /// </summary>
    [XmlRoot(ElementName = "availabeFunction")]
    public class EvleviaAvailableFunction : ISBASeriazable
    {
        [XmlAttribute]
        public string functionName { get; set; }
        [XmlAttribute]
        public string ExpireTime { get; set; }
    }
}
