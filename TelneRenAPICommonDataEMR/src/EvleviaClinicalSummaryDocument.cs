/*
 * Defines the clinicalSummary XML root, adding nothing to the inherited clinical document fields.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    [XmlRoot(ElementName = "clinicalSummary")]
    public class EvleviaClinicalSummaryDocument : EvleviaClinicalDocument, ISBASeriazable
    {
    }
}
