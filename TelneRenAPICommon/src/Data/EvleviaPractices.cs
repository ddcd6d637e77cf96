/*
 * Practice list written as repeated practice elements under availablePractices, each with ids,
 * name, time zone, default cancel reason, portal URL, address and contact info.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {

	[XmlRoot(ElementName = "availablePractices")]
	public class EvleviaPractices : ISBASeriazable {
        [XmlElement("practice")]
        public List<EvleviaPractice> availablePractices { get; set; }
        public EvleviaPractices() {
            availablePractices = new List<EvleviaPractice>();
        }
	}

	[XmlRoot(ElementName = "practice")]
	public class EvleviaPractice : ISBASeriazable {
        public string practiceId { get; set; }
        public string taxId { get; set; }
        public string name { get; set; }
        public string timeZone { get; set; }
        public string defaultCancelReason { get; set; }
        public string active { get; set; }
        public string portalUrl { get; set; }
        
        public EvleviaAddress address { get; set; } 
		public EvleviaContactInfo contactInfo { get; set; }
        
        /// <summary>
        /// active is a string set from true.ToString(), which gives "True" rather than the "1" that
        /// EvleviaVisitType starts with, so the two active flags differ in form.
        /// </summary>
        public EvleviaPractice() {
			active = true.ToString();
		}

    }
}
