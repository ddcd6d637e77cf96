/*
 * Scheduling option with nullable integer location, provider and visit type ids added.
 */
namespace TelneRen.API.Common.Data {
    public class EvleviaProviderLocationVisitInfoEF : EvleviaProviderLocationVisitInfo {
        public int? locationId { get; set; }
        public int? providerId { get; set; }
        public int? visitTypeId { get; set; }
    }
}
