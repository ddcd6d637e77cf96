/*
 * Returns a list of tracking counters, each giving a provider, an entity type id, an action type
 * id and a count of unique patients as XML attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "MU2Counters")]
    public class EvleviaGetMu2CountersResponse : ISBASeriazable
    {
        /// <summary>
        /// No constructor creates this list, so it stays null when no counters are set.
        /// </summary>
        [XmlArray(ElementName = "trackingCounters"), XmlArrayItem(ElementName = "trackingCounter")]
        public List<EvleviaMu2CounterItem> trackingCounters { get; set; }
    }

    [XmlRoot(ElementName = "trackingCounter")]
    public class EvleviaMu2CounterItem : ISBASeriazable
    {
        [XmlAttribute]
        public string providerId { get; set; }

        [XmlAttribute]
        public int entityTypeId { get; set; }

        [XmlAttribute]
        public int actionTypeId { get; set; }

        [XmlAttribute]
        public int uniquePatients { get; set; }

        public EvleviaMu2CounterItem()
        {
            uniquePatients = 0;
        }

    }


}
