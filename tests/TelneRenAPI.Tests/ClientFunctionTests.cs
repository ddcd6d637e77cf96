/*
 * Runs each client call against a live stub service holding the seed data that StubHost loads, and
 * checks the decoded replies and the per-item logs that posts return. xUnit builds a new instance
 * of the class for every test, so the constructor starts a fresh host and Dispose stops it. State
 * that a call changes, such as events already served or messages already read, never carries into
 * another test. Every client comes from host.client(), which uses the account with encryption and
 * hashing on, JSON output and practice 1001.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalneTix;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using Xunit;

namespace TelneRen.API.Tests
{
    /// <summary>
    /// Each function of TelneRenApiWebClient against the stand-in, over SOAP with encryption and hashes on.
    /// </summary>
    public class ClientFunctionTests : IDisposable
    {
        private readonly StubHost host = new StubHost();
        private readonly TelneRenApiWebClient client;

        public ClientFunctionTests()
        {
            client = host.client();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// Shared with TransportTests. The fixed patient ID lets the tracking event of postChart be
        /// found again by ID, and passing an empty first name gives the nameless patient that the
        /// service refuses.
        /// </summary>
        internal static EvleviaPatientBase patient(string first = "Alex")
        {
            return new EvleviaPatientBase { patientID = "A2016103XXX", first = first, last = "Likestocook", birthdate = "01/01/1970" };
        }

        /// <summary>
        /// Flattens the logs to "itemType:code" strings in reply order, so one assertion checks how
        /// many items were logged, their order and each code; the tests expect code 0 for an
        /// accepted item.
        /// </summary>
        private static string[] codes(EvleviaPostCommonResponse response)
        {
            return response.logs.Select(l => $"{l.itemType}:{l.code}").ToArray();
        }

        [Fact]
        public void getLocationsReturnsThePracticeLocations()
        {
            // The facility IDs must come back in seed order, and hasError stays false after a
            // successful call.
            Assert.Equal(new[] { "office1", "office2" }, client.getLocations().Select(l => l.facilityId));
            Assert.False(client.hasError);
        }

        [Fact]
        public void getProvidersReturnsThePracticeProviders()
        {
            Assert.Equal(new[] { "134", "CM" }, client.getProviders().Select(p => p.providerId));
        }

        [Fact]
        public void getPracticesReturnsTheAccountsPractice()
        {
            Assert.Equal("Sunny Town Eye Care", Assert.Single(client.getPractices()).name);
        }

        [Fact]
        public void getAvailableFunctionsListsTheAccountsFunctions()
        {
            var functions = client.getAvailableFunctions();
            // The count is that of the functions given to the secure account in the seed; the stub
            // service answers 403 to any function outside that list.
            Assert.Equal(16, functions.Count);
            // ExpireTime is compared as the text the service returns, not as a parsed value.
            Assert.Contains(functions, f => f.functionName == "GetMU2Metrics" && f.ExpireTime == "2027-12-31");
        }

        [Fact]
        public void searchPatientsMatchesNamesByPrefixWithoutCase()
        {
            // The lower-case last name "zztest" and the partial first name "Jo" still find exactly
            // one patient, ZZ1001, so the match ignores case and needs only the start of each
            // name.
            var found = client.searchPatients(new EvleviaPatientSearchRequest { last = "zztest", first = "Jo" });
            Assert.Equal("ZZ1001", Assert.Single(found.patients).patientID);
        }

        [Fact]
        public void getMu2MetricsPagesThroughNewEventsOnce()
        {
            // The window reaches one year back; each stub event is timed daysAgo days before the
            // service was built and starts out as new.
            var request = new EvleviaGetMu2MetricsRequest { providerId = "CM", itemsPerCall = 2, eventStart = DateTime.Now.AddYears(-1) };
            var first = client.getMu2Metrics(request);
            var second = client.getMu2Metrics(request);
            Assert.Equal(2, first.Count);
            Assert.Equal(2, second.Count);
            // The same request twice gives two full pages of two with no event repeated, so an
            // event served once is not served again.
            Assert.Empty(first.Select(e => e.eventId).Intersect(second.Select(e => e.eventId)));
            // Pages follow event time forward: the latest event of the first page is no later than
            // the earliest of the second.
            Assert.True(first.Max(e => e.eventTime) <= second.Min(e => e.eventTime));
        }

        [Fact]
        public void getMu2CountersCountsDistinctPatients()
        {
            var counters = client.getMu2Counters(new EvleviaGetMu2CountersRequest { providerId = "134" });
            Assert.All(counters, c => Assert.Equal("134", c.providerId));
            // The appointment counter is 2 because uniquePatients counts distinct patients, not
            // events.
            Assert.Equal(2, counters.Single(c => c.entityTypeId == (int)EmrTrackingEntities.Appointment).uniquePatients);
        }

        [Fact]
        public void getMessagesFromPatientReturnsUnreadMessagesOnce()
        {
            var request = new EvleviaGetSecureMessagesRequest { providerId = "134", itemsPerCall = 10 };
            // The first call returns the two unread messages in order; the second, with the same
            // request, returns none, so reading a message marks it read.
            Assert.Equal(new[] { "M-1", "M-2" }, client.getMessagesFromPatient(request).messages.Select(m => m.messageId));
            Assert.Empty(client.getMessagesFromPatient(request).messages);
        }

        [Fact]
        public void postChartIsAcceptedAndTracked()
        {
            var chart = new EvleviaChartDocument { formatType = EmrDocumentFormats.TextFile, fileContent = "<ClinicalDocument/>" };
            var response = client.postChart(new EvleviaPostPatientChartRequest { patientInfo = patient(), providerId = "134", chartDocument = chart });
            // One log for the patient, then one for the chart, both accepted.
            Assert.Equal(new[] { "Patient:0", "PatientChart:0" }, codes(response));
            // Posting the chart also records a tracking event, which the metrics call finds by
            // patient ID and entity type; exactly one exists, and it has the Received action.
            var tracked = client.getMu2Metrics(new EvleviaGetMu2MetricsRequest { patientId = "A2016103XXX", entityType = EmrTrackingEntities.PatientChart });
            Assert.Equal(EmrTrackingActions.Received, Assert.Single(tracked).actionType);
        }

        [Fact]
        public void postClinicalSummaryRefusesAnEmptyDocument()
        {
            // The summary has a format but no fileContent, so the service answers with the
            // EmptyDocumentBody code on the response itself, at level 2.
            var response = client.postClinicalSummary(new EvleviaPostClinicalSummaryRequest { patientInfo = patient(), clinicalSummaryDocument = new EvleviaClinicalSummaryDocument { formatType = EmrDocumentFormats.TextFile } });
            Assert.Equal((int)EmrDocumentValidationCodes.EmptyDocumentBody, response.code);
            Assert.Equal(2, response.level);
        }

        [Fact]
        public void postEducationalDocumentsChecksEachDocument()
        {
            var request = new EvleviaPostPatientEducatioDocumentsRequest { patientInfo = patient() };
            // Three documents, one for each rule: a URL with the ftp scheme, an article ID in GUID
            // form and an AAO article ID of "x5".
            request.educationalDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.Url, fileContent = "ftp://example.test/a" });
            request.educationalDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.AtricleId, documentId = "984366fb-6a25-4368-a66e-8fd871cebde9" });
            request.educationalDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.AAOArticleId, documentId = "x5" });
            var response = client.postEducationalDocuments(request);
            // After the patient log comes one log per document in posting order: 104 for the ftp
            // URL, 0 for the GUID article and 110 for the AAO ID, so one refused document does not
            // stop the others.
            Assert.Equal(new[] { "Patient:0", "EducationDocument:104", "EducationDocument:0", "EducationDocument:110" }, codes(response));
        }

        [Fact]
        public void uploadedDocumentsBecomeSharedArticles()
        {
            var upload = new SharedEducationalDocumentsRequest();
            upload.sharedDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.TextFile, fileContent = "Quit smoking", originalFileName = "advice.txt" });
            // The first text file has an original file name, the second has none.
            upload.sharedDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.TextFile, fileContent = "No file name" });
            var response = client.uploadEducationalDocuments(upload);
            // The response code reports the unsupported second file, yet the first still becomes
            // an article, the only one returned.
            Assert.Equal((int)EmrDocumentValidationCodes.UnsupportedMimeOrExtension, response.code);
            var article = Assert.Single(response.articles);

            var post = new EvleviaPostPatientEducatioDocumentsRequest { patientInfo = patient() };
            post.educationalDocuments.Add(new EvleviaEducationalDocument { formatType = EmrDocumentFormats.AtricleId, documentId = article.articleId });
            // The new article's ID is then accepted by postEducationalDocuments like any other
            // article ID.
            Assert.Equal(0, client.postEducationalDocuments(post).code);
        }

        [Fact]
        public void postMessagesToPatientRefusesARepeatedMessageId()
        {
            var message = new EvleviaSecureMessage { messageId = "MSG-1", providerId = "134", subject = "Results", messageBody = "All fine" };
            // BinaryFile content must be base64; this text is not, so the attachment is refused
            // with 203 while its message is still accepted.
            var attachment = new EvleviaAttachment { attachmentId = "A-1", formatType = EmrDocumentFormats.BinaryFile, fileContent = "not base64!" };
            message.attachments = new List<EvleviaAttachment> { attachment };
            var request = new EvleviaPatientMessages { patientInfo = patient(), messages = new List<EvleviaSecureMessage> { message } };
            Assert.Equal(new[] { "Patient:0", "SecureMessage:0", "MessageAttachment:203" }, codes(client.postMessagesToPatient(request)));
            // Because the message was stored, posting the same request again meets its ID and is
            // refused as a duplicate, reported in the response code.
            Assert.Equal((int)EmrSecureMessageValidationCodes.DuplicateMessageID, client.postMessagesToPatient(request).code);
        }

        [Fact]
        public void postPatientLoginKeepsOneLoginPerPatient()
        {
            var login = new EvleviaPostPatientCredentialsRequest { patientID = "P2001", first = "Jane", last = "Doe", birthdate = "11/30/1990", portalLoginName = "jane", portalPassword = "secret" };
            Assert.Equal(0, client.postPatientCredentials(login, EmrCredentialTypes.PortalCredentials).code);
            login.portalLoginName = "jane2";
            // Only the login name changes, yet the patient already has an account, so a second
            // login for the same patient is refused whatever name it asks for.
            Assert.Equal((int)EmrPatientValidationCodes.PatientAlreadyHasAccount, client.postPatientCredentials(login, EmrCredentialTypes.PortalCredentials).code);
        }

        [Fact]
        public void postPatientTokenNeedsAPracticeToken()
        {
            var token = new EvleviaPostPatientCredentialsRequest { patientID = "P2001", first = "Jane", last = "Doe", birthdate = "11/30/1990" };
            // A practice-token credential without practiceToken is refused as InvalidId; the same
            // request, once a token is set, is accepted.
            Assert.Equal((int)EmrPatientValidationCodes.InvalidId, client.postPatientCredentials(token, EmrCredentialTypes.PracticeToken).code);
            token.practiceToken = "T-42";
            Assert.Equal(0, client.postPatientCredentials(token, EmrCredentialTypes.PracticeToken).code);
        }

        [Fact]
        public void postPatientAppointmentsNeedsAppointmentIds()
        {
            var request = new EvleviaPostPatientAppointmentsRequest { patientInfo = patient() };
            request.appointments.Add(new EvleviaAppointmentBase { AppointmentId = "AP-1", ProviderId = "134" });
            request.appointments.Add(new EvleviaAppointmentBase { AppointmentId = "" });
            // The appointment with an empty AppointmentId gets 506 in its own log, after the
            // accepted AP-1.
            Assert.Equal(new[] { "Patient:0", "Appointment:0", "Appointment:506" }, codes(client.postPatientAppointments(request)));
        }

        [Fact]
        public void aPatientWithoutNamesIsRefusedWithItsItems()
        {
            var response = client.postChart(new EvleviaPostPatientChartRequest { patientInfo = patient(""), chartDocument = new EvleviaChartDocument() });
            // With no first name the patient log is the only entry: the chart under a refused
            // patient is not logged at all, and the response message names the rule.
            Assert.Equal(new[] { "Patient:501" }, codes(response));
            Assert.Equal("EmptyNames", response.message);
        }

        [Fact]
        public void aWrongPasswordGetsNoToken()
        {
            // A second client on the same host, so the password is the only difference from the
            // working setup.
            var wrong = host.client();
            wrong.password = "wrong";
            // The failed login gives an empty list rather than an exception; hasError is set, and
            // apiResponse keeps the 401 of the token request.
            Assert.Empty(wrong.getLocations());
            Assert.True(wrong.hasError);
            Assert.Equal("401", wrong.apiResponse.result.value);
        }
    }
}
