/*
 * Names the postCredentialsResponse root over the common post response fields.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "postCredentialsResponse")]
    public class EvleviaPostPatientCredentialsResponse : EvleviaPostCommonResponse, ISBASeriazable
    {
    }
}
