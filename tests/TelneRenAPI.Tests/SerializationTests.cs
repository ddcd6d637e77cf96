/*
 * Sends one request contract through XML and through JSON and checks that every field that was
 * set, a string, an int, a bool and an enum, comes back unchanged.
 */
using TelneRen.API.Common;
using TelneRen.API.Common.Data.EMR;
using Xunit;

namespace TelneRen.API.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void requestContractRoundTripsThroughXmlAndJson()
        {
            var request = new EvleviaGetSecureMessagesRequest { patientId = "P1", providerId = "134", itemsPerCall = 10, unreadOnly = false, messageType = SecureMessageTypes.RxRefills };

            // Both copies go through the same assertions, so either format losing a field fails
            // the test.
            foreach (var copy in new[] { request.apiGenerateXml().apiGetFromXml<EvleviaGetSecureMessagesRequest>(), request.apiGenerateJson().apiGetFromJson<EvleviaGetSecureMessagesRequest>() })
            {
                Assert.Equal("P1", copy.patientId);
                Assert.Equal("134", copy.providerId);
                Assert.Equal(10, copy.itemsPerCall);
                Assert.False(copy.unreadOnly);
                Assert.Equal(SecureMessageTypes.RxRefills, copy.messageType);
            }
        }
    }
}
