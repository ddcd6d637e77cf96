/*
 * Builds the post response in layers: a code, message and level; a linked log that adds an item
 * type and item id; and a common response that adds a list of linked logs. A new response reads
 * code 0, "success", level 0, with no logs.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postResponse")]
    public class EvleviaPostSimpleResponse : ISBASeriazable
    {
        [XmlAttribute]
        public int code { get; set; }

        [XmlAttribute]
        public string message { get; set; }

        [XmlAttribute]
        public int level { get; set; }

        public EvleviaPostSimpleResponse()
        {
            code = 0;
            message = "success";
            level = 0;
        }
    }

    [XmlRoot(ElementName = "linkedLog")]
    public class EvleviaPostLinkedResponse : EvleviaPostSimpleResponse, ISBASeriazable
    {
        [XmlAttribute]
        public int itemTypeId { get; set; }

        [XmlAttribute]
        public string itemId { get; set; }

        [XmlIgnore, ScriptIgnore]
        public EmrLogItemTypes itemType
        {
            get
            {
                // Type ids outside EmrLogItemTypes, e.g. 50, read back as Unknown.
                return Enum.IsDefined(typeof(EmrLogItemTypes), itemTypeId) ? (EmrLogItemTypes)itemTypeId : EmrLogItemTypes.Unknown;  
            }

            set { itemTypeId = (int)value; }
        }

        public EvleviaPostLinkedResponse()
        {
            itemType = EmrLogItemTypes.Unknown;
        }
    }

    /// <summary>
    /// Has no XmlRoot of its own; the subclasses shown name their own root element.
    /// </summary>
    public class EvleviaPostCommonResponse : EvleviaPostSimpleResponse, ISBASeriazable
    {
        [XmlArray(ElementName = "logs"), XmlArrayItem(ElementName = "log")]
        public List<EvleviaPostLinkedResponse> logs { get; set; }

        public EvleviaPostCommonResponse()
        {
            logs = new List<EvleviaPostLinkedResponse>();
        }
    }
}
