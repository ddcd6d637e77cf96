/*
 * Drives the stub service through three transports: the SOAP proxy classes called directly, with
 * every encryption and hash step done by hand; a client asking for XML output; and a client
 * switched to TelneRenApiHttpProxy. Each test gets its own StubHost, so tokens and served events
 * start fresh.
 */
using System;
using System.Linq;
using JalneTix;
using JalneTix.TelneRenApiService;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using TelneRen.API.Common.Requests;
using Xunit;

namespace TelneRen.API.Tests
{
    public class TransportTests : IDisposable
    {
        private readonly StubHost host = new StubHost();

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// The tester's raw sequence: token, GetMU2Metrics encrypted and hashed, GetLocations, invalidateToken.
        /// </summary>
        [Fact]
        public void rawSoapSequenceRunsThroughTheGeneratedService()
        {
            var account = host.secureAccount;
            var api = new TelneRenAPI { Url = host.url };
            // The token is the payload of the login reply, and the encryption flag comes back as
            // text in apiInfo.
            var login = TelneRenApiProxy.getTelneRenApiResponse(api.getSecurityToken(account.userId, account.password, account.instanceId, "JSON"), "JSON");
            var token = login.payload;
            Assert.True(login.apiInfo.encryption.apiGetBooleanValue());

            var request = new EvleviaGetMu2MetricsRequest { newOnly = false, itemsPerCall = 10, entityType = EmrTrackingEntities.Appointment, actionType = EmrTrackingActions.Registration_Start, eventStart = DateTime.Now.AddYears(-1) };
            // The request JSON is encrypted with the account key and this token, and the hash is
            // taken of the encrypted text, since the service checks it against the parameters as
            // they arrive, before decrypting them.
            var payload = EvleviaEncryption.encryptPayload(request.apiGenerateJson(false), account.encryptionKey, token);
            var hashedToken = new EvleviaHashedToken { token = token, hash = EvleviaEncryption.getSha512Hash(payload) }.apiGenerateJson(true);
            var metrics = TelneRenApiProxy.getTelneRenApiResponse(api.executeAPICall(hashedToken, "GetMU2Metrics", StubHost.practiceId, "JSON", payload), "JSON");
            // The reply hash covers the encrypted payload, which must be decrypted before the
            // event list can be read.
            Assert.Equal(metrics.hash, EvleviaEncryption.getSha512Hash(metrics.payload));
            var events = EvleviaEncryption.decryptPayload(metrics.payload, account.encryptionKey, token).apiGetFromJsonList<EvleviaMu2MetricItem>();
            // With newOnly false, the appointment Registration_Start events of the past year come
            // back, here for these two patients in this order.
            Assert.Equal(new[] { "ZZ1002", "P2001" }, events.Select(e => e.patientId));

            // A bare token, not hashed-token JSON, with null parameters is also accepted; the
            // reply is still encrypted for this account.
            var locations = TelneRenApiProxy.getTelneRenApiResponse(api.executeAPICall(token, "GetLocations", StubHost.practiceId, "JSON", null), "JSON");
            Assert.Equal(2, EvleviaEncryption.decryptPayload(locations.payload, account.encryptionKey, token).apiGetFromJsonList<EvleviaLocation>().Count);

            // Once the token is invalidated, the same token gets 401.
            Assert.Equal("0", TelneRenApiProxy.getTelneRenApiResponse(api.invalidateToken(token, account.userId, account.password, "JSON"), "JSON").result.value);
            Assert.Equal("401", TelneRenApiProxy.getTelneRenApiResponse(api.executeAPICall(token, "GetLocations", StubHost.practiceId, "JSON", null), "JSON").result.value);
        }

        [Fact]
        public void xmlOutputServesListsAndPosts()
        {
            // The plain account uses no encryption or hash, so the XML payload can be read as it
            // arrives.
            var client = host.client(host.plainAccount, "XML");
            Assert.Equal(new[] { "134", "CM" }, client.getProviders().Select(p => p.providerId));
            Assert.StartsWith("<", client.apiResponse.payload);

            var request = new EvleviaPostPatientAppointmentsRequest { patientInfo = ClientFunctionTests.patient() };
            request.appointments.Add(new EvleviaAppointmentBase { AppointmentId = "AP-9" });
            var response = client.postPatientAppointments(request);
            // An appointment without ProviderId is accepted, and the last log is the
            // appointment's, carrying its ID.
            Assert.Equal("AP-9", response.logs.Last().itemId);
            Assert.Equal(0, response.code);
        }

        [Fact]
        public void httpTransportServesCallsWithAndWithoutABody()
        {
            var client = host.client();
            // Only the transport changes. getPractices sends no request parameters, while
            // searchPatients sends a search request.
            client.apiProxy = new TelneRenApiHttpProxy(host.url);
            Assert.Equal("1001", Assert.Single(client.getPractices()).practiceId);
            Assert.Single(client.searchPatients(new EvleviaPatientSearchRequest { patientID = "P2001" }).patients);
        }
    }
}
