/*
 * Posts one patient with a list of appointments; the constructor creates both, so a new request
 * has a blank patient and an empty list rather than nulls.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postPatientAppointmentsRequest")]
    public class EvleviaPostPatientAppointmentsRequest : ISBASeriazable
    {

        [XmlElement(ElementName = "patientInfo")]
        public EvleviaPatientBase patientInfo { get; set; }

        [XmlArray(ElementName = "appointments"), XmlArrayItem(ElementName = "appointment")]
        public List<EvleviaAppointmentBase> appointments { get; set; }

        public EvleviaPostPatientAppointmentsRequest()
        {
            patientInfo = new EvleviaPatientBase();
            appointments = new List<EvleviaAppointmentBase>();
        }
    }
}
