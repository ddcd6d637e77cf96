/*
 * Asks for registrations of a patient within an event window given as strings, by default unread
 * only.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "getRegistrationRequest")]
    public class EvleviaGetRegistrationsRequest : ISBASeriazable
    {
        [XmlAttribute]
        public string patientId { get; set; }

        [XmlElement]
        public string eventStart { get; set; }

        [XmlElement]
        public string eventEnd { get; set; }

        /// <summary>
        /// itemsPerCall has no XML attribute, so the serializer writes it as an element; its
        /// default is 0.
        /// </summary>
        public int itemsPerCall { get; set; }

        [XmlAttribute]
        public bool unreadOnly { get; set; }

        public EvleviaGetRegistrationsRequest()
        {
            unreadOnly = true;
            itemsPerCall = 0;
        }
    }
}
