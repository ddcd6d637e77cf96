/*
 * Names the postMessagesToPatientResponse root over the common code, message, level and logs.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postMessagesToPatientResponse")]
    public class EvleviaPostMessagesToPatientResponse : EvleviaPostCommonResponse
    {
    }
}
