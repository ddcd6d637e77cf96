using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Chart payload; every field comes from EvleviaClinicalDocument.
    /// </summary>
    [XmlRoot(ElementName = "chart")]
    public class EvleviaChartDocument : EvleviaClinicalDocument, ISBASeriazable
    {
    }
}
