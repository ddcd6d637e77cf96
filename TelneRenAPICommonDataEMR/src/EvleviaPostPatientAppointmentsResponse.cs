/*
 * Names the postPatientAppointmentsResponse root over the common code, message, level and logs
 * fields.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postPatientAppointmentsResponse")]
    public class EvleviaPostPatientAppointmentsResponse : EvleviaPostCommonResponse
    {
    }
}
