/*
 * Groups a patient's secure messages under one patientInfo element. Each message holds ids as
 * attributes, subject, body and times as strings, and a list of attachments. Each attachment is a
 * document with its own attachmentId.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "secureMessages")]
    public class EvleviaPatientMessages : ISBASeriazable
    {
        [XmlElement(ElementName = "patientInfo")]
        public EvleviaPatientBase patientInfo { get; set; }

        [XmlArray(ElementName = "messages"), XmlArrayItem(ElementName = "message")]
        public List<EvleviaSecureMessage> messages { get; set; }

        /// <summary>
        /// The patient is an EvleviaPatient instance, and the message list starts empty rather than
        /// null.
        /// </summary>
        public EvleviaPatientMessages()
        {
            patientInfo = new EvleviaPatient();
            messages = new List<EvleviaSecureMessage>();
        }
    }

    [XmlRoot(ElementName = "secureMessage")]
    public class EvleviaSecureMessage : ISBASeriazable
    {
        [XmlAttribute]
        public string patientId { get; set; }

        [XmlAttribute]
        public string providerId { get; set; }

        [XmlAttribute]
        public int messageTypeId { get; set; }

        [XmlAttribute]
        public string messageId { get; set; }

        [XmlAttribute]
        public string referenceId { get; set; }

        public string subject { get; set; }
        public string messageBody { get; set; }
        public string createdTime { get; set; }
        public string readTime { get; set; }

        /// <summary>
        /// No constructor creates the attachment list, so it is null for a message built in code
        /// until it is set.
        /// </summary>
        [XmlArray("attachments"), XmlArrayItem("attachment")]
        public List<EvleviaAttachment> attachments { get; set; }

        [XmlIgnore, ScriptIgnore]
        public SecureMessageTypes messageType
        {
            get
            {
                // An undefined id, e.g. 42, reads back as NotSpecified.
                return Enum.IsDefined(typeof(SecureMessageTypes), messageTypeId) ? (SecureMessageTypes)messageTypeId : SecureMessageTypes.NotSpecified;
            }

            set { messageTypeId = (int)value; }
        }

        public EvleviaSecureMessage()
        {
            // Sets messageTypeId to 0 through the setter.
            messageType = SecureMessageTypes.NotSpecified;
        }
    }


    [XmlRoot(ElementName = "attachment")]
    public class EvleviaAttachment : EvleviaDocumentBase, ISBASeriazable
    {
        public string attachmentId { get; set; }

        public EvleviaAttachment()
        {
            // The base constructor leaves formatTypeId at 0, which the getter reports as Unknown
            // because EmrDocumentFormats has no 0; setting Unknown here stores -1 instead.
            formatType = EmrDocumentFormats.Unknown;
            // The base constructor has already set a GUID, so this replaces it with a second fresh
            // one.
            documentId = Guid.NewGuid().ToString();
        }
    }
}
