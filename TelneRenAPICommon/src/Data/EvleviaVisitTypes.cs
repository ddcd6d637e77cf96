/*
 * Visit type list: repeated visitType elements under visitTypes, each with id, name, description,
 * duration, abbreviation and category fields as strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
	[XmlRoot(ElementName = "visitTypes")]
    public class EvleviaVisitTypes : ISBASeriazable {
        [XmlElement(ElementName = "visitType")]
        public List<EvleviaVisitType> visitTypes { get; set; }
        public EvleviaVisitTypes() {
            visitTypes = new List<EvleviaVisitType>();
        }
    }

	[XmlRoot(ElementName = "visitType")]
	public class EvleviaVisitType : ISBASeriazable {
        /// <summary>
        /// active starts as "1" unless set otherwise. duration is a string, so its unit is whatever
        /// the code that fills it writes.
        /// </summary>
        public EvleviaVisitType() {
            active = "1";
        }
		public string visitTypeId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string duration { get; set; }
        public string abbreviation { get; set; }
        public string active { get; set; }
        public string categoryId { get; set; }
        public string categoryName { get; set; }
        public string categoryAbbreviation { get; set; }
	}
}
