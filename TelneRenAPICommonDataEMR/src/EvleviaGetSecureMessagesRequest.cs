/*
 * Asks for secure messages from a patient, filtered by provider, message type and an event window
 * given as strings, by default unread only with itemsPerCall -1.
 */
using System;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "getMessagesFromPatientRequest")]
    public class EvleviaGetSecureMessagesRequest : ISBASeriazable
    {
        [XmlAttribute]
        public string patientId { get; set; }

        [XmlAttribute]
        public string providerId { get; set; }

        [XmlAttribute]
        public int messageTypeId { get; set; }

        [XmlElement]
        public string eventStart { get; set; }

        [XmlElement]
        public string eventEnd { get; set; }
        /// <summary>
        /// Unlike the attributes around it, itemsPerCall is written as an XML element.
        /// </summary>
        public int itemsPerCall { get; set; }

        [XmlAttribute]
        public bool unreadOnly { get; set; }

        [XmlIgnore, ScriptIgnore]
        public SecureMessageTypes messageType
        {
            get
            {
                // Ids not in SecureMessageTypes read back as NotSpecified, which is also what the
                // default id 0 maps to.
                return Enum.IsDefined(typeof(SecureMessageTypes), messageTypeId) ? (SecureMessageTypes)messageTypeId : SecureMessageTypes.NotSpecified;
            }

            set { messageTypeId = (int)value; }
        }

        public EvleviaGetSecureMessagesRequest()
        {
            unreadOnly = true;
            itemsPerCall = -1;
            messageType = SecureMessageTypes.NotSpecified;
        }
    }
}
