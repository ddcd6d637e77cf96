/*
 * Builds the tester's settings in one static call that copies each value from appSettings. The two
 * numeric and boolean entries are converted through extension methods from TelneRen.API.Common.
 */
using System.Configuration;
using TelneRen.API.Common;

namespace TelneRenAPITester
{
    /// <summary>
    /// The tester's settings, read from the appSettings of its App.config under the same names.
    /// </summary>
    public class ApiConfiguration
    {
        public string serviceUrl { get; set; }
        public string serviceUserName { get; set; }
        public string servicePassword { get; set; }
        public string encryptionKey { get; set; }
        public string practiceId { get; set; }
        public string instanceName { get; set; }
        public string outputFormat { get; set; }
        public string logFolder { get; set; }
        public int tokenExpiration { get; set; }
        public bool validateHash { get; set; }
        public bool generateHash { get; set; }

        public static ApiConfiguration getConfiguration()
        {
            // AppSettings is a NameValueCollection, so a key absent from the file reads as null
            // instead of throwing. Each string property left unset in the file therefore stays
            // null.
            var settings = ConfigurationManager.AppSettings;
            // tokenExpiration becomes 15 whenever apiGetValidNumber yields null for the configured
            // text.
            return new ApiConfiguration
            {
                serviceUrl = settings["serviceUrl"],
                serviceUserName = settings["serviceUserName"],
                servicePassword = settings["servicePassword"],
                encryptionKey = settings["encryptionKey"],
                practiceId = settings["practiceId"],
                instanceName = settings["instanceName"],
                outputFormat = settings["outputFormat"],
                logFolder = settings["logFolder"],
                tokenExpiration = settings["tokenExpiration"].apiGetValidNumber() ?? 15,
                validateHash = settings["validateHash"].apiGetBooleanValue(true),
                generateHash = settings["generateHash"].apiGetBooleanValue(true)
            };
        }
    }
}
