/*
 * Links a location, a provider and a visit type by id; internalType starts as the string "false".
 */
namespace TelneRen.API.Common.Data {
    public class EvleviaMapping : ISBASeriazable {
        public EvleviaMapping() {
            internalType = "false";
        }
        public string locationId { get; set; }
        public string providerId { get; set; }
        public string visitTypeId { get; set; }
        public string internalType { get; set; }
    }
}
