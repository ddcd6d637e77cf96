/*
 * Holds appointment query filters that serialize under a <getApptRequest> root, with a nested
 * patient list. The constructor gives every string a non-null default, so XmlSerializer writes an
 * empty element instead of omitting it, and JSON generated without nulls still includes these
 * values.
 */
using TelneRen.API.Common.Data;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Requests
{
    // <getAppt>
    // put <appstartdate> <appenddate> <retrievecancelled> <facilityId> <patientId> <patientdob> <providerId> <oneperpatient> <status> <patients> <r10>,
    // <filtervisittype> (ALL)
    [XmlRoot(ElementName = "getApptRequest")]
    public class EvleviaGetAppointmentsRequest : ISBASeriazable
    {
        public string appstartdate { get; set; }    
        public string appenddate { get; set; }    
        public string retrievecancelled { get; set; }    
        public string facilityid { get; set; }    
        public string patientId { get; set; }    
        public string patientdob { get; set; }    
        public string providerId { get; set; }    
        public string oneperpatient { get; set; }    
        public string status { get; set; }    
        public string filterVisitType { get; set; }

        /// <summary>
        /// Written as a &lt;patients&gt; element that wraps one &lt;patient&gt; element per entry;
        /// the list starts empty, so an unset list produces an empty &lt;patients&gt; wrapper.
        /// </summary>
        [XmlArray("patients")]
        [XmlArrayItem("patient")]
        public List<EvleviaSinglePatient> patients { get; set; }
        public string r10 { get; set; }
        public string selfOnly { get; set; }
        public string lang { get; set; }

        public EvleviaGetAppointmentsRequest()
        {
            appstartdate = "";
            appenddate = "";
            retrievecancelled = "n";
            facilityid = "";
            providerId = "";
            patientId = "";
            patientdob = "";
            oneperpatient = "n";
            status = "";
            filterVisitType = "";
            patients = new List<EvleviaSinglePatient>();
            r10 = "false";
            selfOnly = "0";
            lang = "en";
        }
    }

    /// <summary>
    /// This root name applies only when a single patient is serialized on its own; inside the
    /// request's list the XmlArrayItem name is used.
    /// </summary>
    [XmlRoot(ElementName = "patients")]
    public class EvleviaSinglePatient : ISBASeriazable
    {
        public string patientId { get; set; }
        public string patientdob { get; set; }
    }

}
