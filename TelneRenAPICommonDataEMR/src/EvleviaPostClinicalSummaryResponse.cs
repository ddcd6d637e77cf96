/*
 * Names the clinicalSummaryResponse root over the common code, message, level and logs response.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "clinicalSummaryResponse")]
    public class EvleviaPostClinicalSummaryResponse : EvleviaPostCommonResponse, ISBASeriazable
    {

    }
}
