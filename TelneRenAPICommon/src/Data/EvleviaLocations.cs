/*
 * Location list: EvleviaLocations writes each entry as a repeated location element directly under
 * the locations root. Each EvleviaLocation nests an address and a contactInfo object next to its
 * id, name, abbreviation and active flag. The constructor creates the list empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "locations")]
    public class EvleviaLocations : ISBASeriazable {
        [XmlElement(ElementName = "location")]
        public List<EvleviaLocation> locations { get; set; }

        public EvleviaLocations() {
            locations = new List<EvleviaLocation>();
        }
    }

    // A location (really a facility in Sage) of business.

    [XmlRoot(ElementName = "location")]
    public class EvleviaLocation : ISBASeriazable {
        public string facilityId { get; set; }
        public string name { get; set; }
        public string abbreviation { get; set; }
        public string active { get; set; }
        public EvleviaAddress address { get; set; }
        public EvleviaContactInfo contactInfo { get; set; }
    }
}
