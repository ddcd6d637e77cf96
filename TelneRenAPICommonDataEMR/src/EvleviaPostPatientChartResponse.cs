/*
 * Names the chartResponse root over the common post response fields.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "chartResponse")]
    public class EvleviaPostPatientChartResponse : EvleviaPostCommonResponse, ISBASeriazable
    {

    }
}
