/*
 * Scheduling options: each EvleviaProviderLocationVisitInfo ties one provider, one location and
 * one visit type together by their external ids, names and abbreviations, plus the visit comment
 * and the newPatients flag, all as strings. EvleviaProviderLocationVisit writes them as repeated
 * schedulingOption elements under schedulingOptions and starts with an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {
    [XmlRoot(ElementName = "schedulingOptions")]
    public class EvleviaProviderLocationVisit : ISBASeriazable {
        //		<schedulingOptions>
        [XmlElement(ElementName = "schedulingOption")]
        public List<EvleviaProviderLocationVisitInfo> schedulingItems { get; set; }
        public EvleviaProviderLocationVisit() {
            schedulingItems = new List<EvleviaProviderLocationVisitInfo>();
        }
    }

    /// <summary>
    /// The XmlRoot name applies only when an item is serialized on its own; inside the list, the
    /// XmlElement name on schedulingItems sets the element name.
    /// </summary>
    [XmlRoot(ElementName = "schedulingOption")]
    public class EvleviaProviderLocationVisitInfo : ISBASeriazable {
        // 			<schedulingOption> added as above to force the items to have correct root element
        public string providerFirstName { get; set; }
        public string providerMiddleInitial { get; set; }
        public string providerLastName { get; set; }
        public string externalProviderId { get; set; }
        public string providerAbbreviation { get; set; }
        public string locationName { get; set; }
        public string externalLocationId { get; set; }
        public string locationAbbreviation { get; set; }
        public string visitTypeDescription { get; set; }
        public string externalVisitTypeId { get; set; }
        public string visitTypeComment { get; set; }
        public string visitTypeAbbreviation { get; set; }
        public string newPatients { get; set; }
    }
}
