/*
 * Patient search request and result. The request carries each search criterion as an optional
 * string element under searchPatientsRequest. The result puts its matches inside a patients
 * wrapper element, one patient element each, under searchPatientsResult.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data {

    //	<searchPatientsRequest>
    //		<patientID />
    //		<last />
    //		<first />
    //		<middle />
    //		<birthdate />
    //		<sex />
    //		<SSN />
    //		<addr1 />
    //		<addr2 />
    //		<city />
    //		<state />
    //		<zip />
    //		<phone />
    //		<email />
    //	</searchPatientsRequest>

    [XmlRoot(ElementName = "searchPatientsRequest")]
    public class EvleviaPatientSearchRequest : ISBASeriazable {
        public string patientID { get; set; }
        public string last { get; set; }
        public string first { get; set; }
        public string middle { get; set; }
        public string birthdate { get; set; }
        public string sex { get; set; }
        public string SSN { get; set; }
        public string addr1 { get; set; }
        public string addr2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
    }

    [XmlRoot(ElementName = "searchPatientsResult")]
    public class EvleviaPatientSearchResponse : ISBASeriazable {
        /// <summary>
        /// XmlArray together with XmlArrayItem adds the patients wrapper element, unlike lists
        /// marked only with XmlElement. The constructor sets an empty list, so a search with no
        /// hits still yields an empty patients element.
        /// </summary>
        [XmlArray("patients")]
        [XmlArrayItem("patient")]
        public List<EvleviaPatient> patients { get; set; }

        public EvleviaPatientSearchResponse() {
            patients = new List<EvleviaPatient>();
        }

    }
}
