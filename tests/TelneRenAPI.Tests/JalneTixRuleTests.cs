/*
 * Tests client behavior that needs no stub service. Replies are fed from a temporary file through
 * TelneRenApiFileProxy, so each call of a replay client reads the same fixed reply, which lets one
 * bad hash or unreadable payload be checked in isolation. The loggers and protocol features are
 * used directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JalneTix;
using Xunit;

namespace TelneRen.API.Tests
{
    /// <summary>
    /// The client's own rules: proxies, reply checks, loggers and protocol features.
    /// </summary>
    public class JalneTixRuleTests
    {
        private class TextLogger : TelneRenApiLogger
        {
            /// <summary>
            /// Holds only the text of the last log written.
            /// </summary>
            public string text;

            public override void createLog(string logName, string logText)
            {
                text = logText;
            }
        }

        private static TelneRenApiWebClient replay(string reply)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, reply);
            // The URL is never contacted: the proxy set next replaces the transport, and every
            // call reads its reply from the file.
            var client = new TelneRenApiWebClient("file", "user", "password", "key", "1001", "instance");
            client.apiProxy = new TelneRenApiFileProxy(file);
            return client;
        }

        [Fact]
        public void onlyHttpUrlsReachAServer()
        {
            // The scheme is matched in any case; no connection is made, because only the proxy
            // type is asserted.
            Assert.IsType<TelneRenApiWebProxy>(TelneRenApiProxyFactory.getApiProxy("HTTP://127.0.0.1:1/TelneRenAPI.asmx"));
            Assert.IsType<TelneRenApiNullProxy>(TelneRenApiProxyFactory.getApiProxy("ftp://127.0.0.1/"));
            // A null URL leaves the client with the null proxy, whose fixed reply describes itself
            // as "Fake response", so calls fail without any network.
            var client = new TelneRenApiWebClient(null, "user", "password", "key", "1001", "instance");
            Assert.Empty(client.getLocations());
            Assert.True(client.hasError);
            Assert.Equal("Fake response", client.apiResponse.result.description);
        }

        [Fact]
        public void aReplyWhosePayloadDoesNotMatchItsHashIsDropped()
        {
            // The payload is valid but the hash does not match it; the replay client does not set
            // validateHash, yet the reply is still rejected and its payload cleared.
            var client = replay("{\"result\":{\"value\":\"0\"},\"payload\":\"[]\",\"hash\":\"not-the-hash\"}");
            Assert.Empty(client.getProviders());
            Assert.Equal("Invalid payload hash", client.apiResponse.result.description);
            Assert.Null(client.apiResponse.payload);
        }

        [Fact]
        public void aPayloadThatDoesNotDeserializeIsReported()
        {
            // A hash of "false" marks an unhashed reply, so the broken JSON reaches
            // deserialization, which reports -1 instead of throwing.
            var client = replay("{\"result\":{\"value\":\"0\"},\"payload\":\"{broken\",\"hash\":\"false\"}");
            Assert.Null(client.searchPatients(new TelneRen.API.Common.Data.EvleviaPatientSearchRequest()));
            Assert.Equal("-1", client.apiResponse.result.value);
            Assert.StartsWith("Exception at Payload Deserialization", client.apiResponse.result.description);
        }

        [Fact]
        public void exceptionLogsCarryTheInnerException()
        {
            var logger = new TextLogger();
            // The inner exception's message is written as well as the outer one, after the text
            // passed as the start of the log.
            logger.createExceptionLog("call", "before", new InvalidOperationException("outer", new IOException("inner")));
            Assert.StartsWith("before", logger.text);
            Assert.Contains("MESSAGE:outer", logger.text);
            Assert.Contains("MESSAGE:inner", logger.text);
        }

        [Fact]
        public void fileLoggerWritesUnderTheDayFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The log name and the extension are trimmed and the extension is lower-cased; the
            // file goes into a folder named for the current day.
            new TelneRenApiFileLogger(folder, " JSON").createLog(" GetLocations-Response ", "{}");
            var file = Assert.Single(Directory.GetFiles(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd"))));
            Assert.EndsWith("-000-GetLocations-Response.json", file);
            Assert.Equal("{}", File.ReadAllText(file));
        }

        [Fact]
        public void protocolFeaturesIgnoreKeyCaseAndUnreadableValues()
        {
            // Values that cannot be read give null or the given default rather than throwing.
            var features = new EvleviaProtocolFeatures(new Dictionary<string, string> { { "HashedToken", "Yes" }, { "Limit", "ten" }, { "Since", "no date" } });
            // With no version key the version reads as "legacy".
            Assert.Equal("legacy", features.protocolVersion);
            Assert.True(features.hashedToken);
            // Keys are matched without regard to case.
            Assert.Equal("Yes", features.getStingValue("HASHEDTOKEN"));
            Assert.Null(features.getNullableIntValue("limit"));
            Assert.Equal(7, features.getIntValue("LIMIT", 7));
            Assert.Null(features.getDateValue("since"));
            Assert.Null(features.getNullableBooleanValue("since"));
            // addItem with a differently cased key replaces the value, and "perhaps" then reads as
            // false for hashedToken, although the nullable reader gives null for unreadable text.
            features.addItem("hashedtoken", "perhaps");
            Assert.False(features.hashedToken);
        }
    }
}
