/*
 * Filters tracking events by patient, provider, time range, entity type and action type, with
 * flags for new-only and MU2-only events and a page size. The numeric ids are serialized; the enum
 * properties only map to and from them.
 */
using System;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "MU2MetricsRequest")]
    public class EvleviaGetMu2MetricsRequest : ISBASeriazable
    {
        [XmlAttribute]
        public string patientId { get; set; }

        [XmlAttribute]
        public string providerId { get; set; }

        [XmlElement]
        public DateTime? eventStart { get; set; }

        [XmlElement]
        public DateTime? eventEnd { get; set; }

        [XmlAttribute]
        public int entityTypeId { get; set; }

        [XmlAttribute]
        public int actionTypeId { get; set; }

        [XmlAttribute]
        public bool newOnly { get; set; }

        [XmlAttribute]
        public bool mu2Only { get; set; }

        [XmlAttribute]
        public int itemsPerCall { get; set; }

        [XmlIgnore, ScriptIgnore]
        public EmrTrackingEntities entityType
        {
            get
            {
                // An id not in EmrTrackingEntities, such as 99, reads back as Unknown.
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

        public EvleviaGetMu2MetricsRequest()
        {
            // Defaults ask for all entities and all actions, new and MU2 events only, with
            // itemsPerCall -1; the enum setters leave entityTypeId and actionTypeId both at 0.
            itemsPerCall = -1;
            newOnly = true;
            mu2Only = true;
            entityType = EmrTrackingEntities.All;
            actionType = EmrTrackingActions.All;
        }
    }
}
