/*
 * Returns tracking events, each with event, patient and provider ids, the event time, numeric
 * entity and action ids with enum views, and new and authorized-user flags. All item fields are
 * XML attributes, and the enum views are left out of both XML and script serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "Mu2Events")]
    public class EvleviaGetMu2MetricsResponse : ISBASeriazable
    {
        [XmlArray(ElementName = "trackingEvents"), XmlArrayItem(ElementName = "trackingEvent")]
        public List<EvleviaMu2MetricItem> trackingEvents { get; set; }

        public EvleviaGetMu2MetricsResponse()
        {
            // The event list starts empty rather than null, so callers can add to it at once.
            trackingEvents = new List<EvleviaMu2MetricItem>();
        }
    }

    [XmlRoot(ElementName = "trackingEvent")]
    public class EvleviaMu2MetricItem : ISBASeriazable
    {
        [XmlAttribute]
        public string eventId { get; set; }

        [XmlAttribute]
        public string patientId { get; set; }

        [XmlAttribute]
        public string providerId { get; set; }

        /// <summary>
        /// eventTime is not nullable, so an item whose time was never set carries
        /// DateTime.MinValue.
        /// </summary>
        [XmlAttribute]
        public DateTime eventTime { get; set; }

        [XmlAttribute]
        public int entityTypeId { get; set; }

        [XmlAttribute]
        public int actionTypeId { get; set; }

        [XmlAttribute]
        public bool isNew { get; set; }

        [XmlAttribute]
        public bool byAuthorizedUser { get; set; }


        [XmlIgnore, ScriptIgnore]
        public EmrTrackingEntities entityType
        {
            get
            {
                // Ids not defined in the enum read back as Unknown, while the setter stores
                // whatever cast value it is given.
                return Enum.IsDefined(typeof(EmrTrackingEntities), entityTypeId) ? (EmrTrackingEntities)entityTypeId : EmrTrackingEntities.Unknown;
            }

            set { entityTypeId = (int)value; }
        }

        [XmlIgnore, ScriptIgnore]
        public EmrTrackingActions actionType
        {
            get
            {
                return Enum.IsDefined(typeof(EmrTrackingActions), actionTypeId) ? (EmrTrackingActions)actionTypeId : EmrTrackingActions.Unknown;
            }

            set { actionTypeId = (int)value; }
        }

        public EvleviaMu2MetricItem()
        {
            byAuthorizedUser = false;
        }
    }
}
