// Stand-in for the TelneRen API service: the functions that TelneRenApiWebClient calls, worked out
// from the requests it sends and the replies it reads.
using System;
using System.Collections.Generic;
using System.Linq;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;

namespace TelneRenApiStub
{
    public partial class TelneRenApiStubService
    {
        /// <summary>
        /// One posted item: its log entry, its check, and what is done with it when it passes.
        /// </summary>
        private class StubPostItem
        {
            public EmrLogItemTypes type;
            public string id;
            public Func<Enum> check;
            public Action keep;
        }

        private readonly HashSet<string> postedMessageIds = new HashSet<string>();
        private readonly Dictionary<string, string> portalLogins = new Dictionary<string, string>();
        private readonly Dictionary<string, EvleviaAppointmentBase> appointments = new Dictionary<string, EvleviaAppointmentBase>();

        private string execute(string functionName, string parameters)
        {
            var practices = seed.practices.Where(p => p.practice.practiceId == account.practiceId).ToList();
            switch (functionName)
            {
                case "GetLocations":
                    var locations = practices.SelectMany(p => p.locations).ToList();
                    return writeList(new EvleviaLocations { locations = locations }, locations);
                case "GetProviders":
                    var providers = practices.SelectMany(p => p.providers).ToList();
                    return writeList(new EvleviaProviders { providers = providers }, providers);
                case "GetPractices":
                    var practiceList = practices.Select(p => p.practice).ToList();
                    return writeList(new EvleviaPractices { availablePractices = practiceList }, practiceList);
                case "GetAvailableFunctions":
                    return writeList(new EvleviaAvailabeFunctions { availableFunctions = account.functions }, account.functions);
                case "SearchPatients":
                    var search = read<EvleviaPatientSearchRequest>(parameters);
                    return write(new EvleviaPatientSearchResponse { patients = patients.Values.Where(p => matches(p, search)).ToList() });
                case "GetMU2Metrics":
                    return getMu2Metrics(read<EvleviaGetMu2MetricsRequest>(parameters));
                case "GetMU2Counters":
                    return getMu2Counters(read<EvleviaGetMu2CountersRequest>(parameters));
                case "GetMessagesFromPatient":
                    return getMessagesFromPatient(read<EvleviaGetSecureMessagesRequest>(parameters));
                case "PostPatientChart":
                    var chart = read<EvleviaPostPatientChartRequest>(parameters);
                    return write(post(new EvleviaPostPatientChartResponse(), chart.patientInfo,
                        new[] { document(EmrLogItemTypes.PatientChart, chart.chartDocument, chart.patientInfo, chart.providerId, EmrTrackingEntities.PatientChart) }));
                case "PostClinicalSummary":
                    var summary = read<EvleviaPostClinicalSummaryRequest>(parameters);
                    return write(post(new EvleviaPostClinicalSummaryResponse(), summary.patientInfo,
                        new[] { document(EmrLogItemTypes.ClinicalSummary, summary.clinicalSummaryDocument, summary.patientInfo, summary.providerId, EmrTrackingEntities.ClinicalSummary) }));
                case "PostEducationalDocuments":
                    var education = read<EvleviaPostPatientEducatioDocumentsRequest>(parameters);
                    return write(post(new EvleviaPostEducationalDocumentsResponse(), education.patientInfo,
                        education.educationalDocuments.Select(d => document(EmrLogItemTypes.EducationDocument, d, education.patientInfo, education.providerId, EmrTrackingEntities.EducationDelivery))));
                case "UploadEducationalDocuments":
                    return write(uploadEducationalDocuments(read<SharedEducationalDocumentsRequest>(parameters)));
                case "PostMessagesToPatient":
                    return write(postMessagesToPatient(read<EvleviaPatientMessages>(parameters)));
                case "PostPatientLoginInfo":
                    var login = read<EvleviaPostPatientCredentialsRequest>(parameters);
                    return write(post(new EvleviaPostPatientCredentialsResponse(), login, new[] { new StubPostItem
                    {
                        type = EmrLogItemTypes.Patient,
                        id = login.patientID,
                        check = () => checkPortalLogin(login),
                        keep = () =>
                        {
                            portalLogins[login.patientID] = login.portalLoginName;
                            track(login.patientID, null, EmrTrackingEntities.Patient, EmrTrackingActions.Registred);
                        }
                    } }));
                case "PostPatientTokenInfo":
                    var token = read<EvleviaPostPatientCredentialsRequest>(parameters);
                    return write(post(new EvleviaPostPatientCredentialsResponse(), token, new[] { new StubPostItem
                    {
                        type = EmrLogItemTypes.Patient,
                        id = token.patientID,
                        check = () => string.IsNullOrEmpty(token.practiceToken) ? EmrPatientValidationCodes.InvalidId : (Enum)null,
                        keep = () => track(token.patientID, null, EmrTrackingEntities.Patient, EmrTrackingActions.InvitationRequested)
                    } }));
                case "PostPatientAppointments":
                    var booking = read<EvleviaPostPatientAppointmentsRequest>(parameters);
                    return write(post(new EvleviaPostPatientAppointmentsResponse(), booking.patientInfo, booking.appointments.Select(a => new StubPostItem
                    {
                        type = EmrLogItemTypes.Appointment,
                        id = a.AppointmentId,
                        check = () => string.IsNullOrEmpty(a.AppointmentId) ? EmrPatientValidationCodes.InvalidId : (Enum)null,
                        keep = () =>
                        {
                            appointments[a.AppointmentId] = a;
                            track(booking.patientInfo.patientID, a.ProviderId, EmrTrackingEntities.Appointment, EmrTrackingActions.Received);
                        }
                    })));
            }
            throw new NotSupportedException($"the stand-in has no function {functionName}");
        }

        private static bool matches(EvleviaPatient patient, EvleviaPatientSearchRequest request)
        {
            var address = patient.address ?? new EvleviaAddress();
            var contact = patient.contactInfo ?? new EvleviaContactInfo();
            var names = new[] { Tuple.Create(request.last, patient.last), Tuple.Create(request.first, patient.first), Tuple.Create(request.middle, patient.middle) };
            var fields = new[]
            {
                Tuple.Create(request.birthdate, patient.birthdate), Tuple.Create(request.sex, patient.sex), Tuple.Create(request.SSN, patient.SSN),
                Tuple.Create(request.addr1, address.addr1), Tuple.Create(request.addr2, address.addr2), Tuple.Create(request.city, address.city),
                Tuple.Create(request.state, address.state), Tuple.Create(request.zip, address.zip), Tuple.Create(request.phone, contact.phone),
                Tuple.Create(request.email, contact.email)
            };
            return (string.IsNullOrEmpty(request.patientID) || request.patientID == patient.patientID)
                && names.All(n => string.IsNullOrEmpty(n.Item1) || (n.Item2 ?? "").StartsWith(n.Item1, StringComparison.OrdinalIgnoreCase))
                && fields.All(f => string.IsNullOrEmpty(f.Item1) || string.Equals(f.Item1, f.Item2, StringComparison.OrdinalIgnoreCase));
        }

        private string getMu2Metrics(EvleviaGetMu2MetricsRequest request)
        {
            var eventStart = localTime(request.eventStart);
            var eventEnd = localTime(request.eventEnd);
            var found = take(events.Where(e => (string.IsNullOrEmpty(request.patientId) || e.patientId == request.patientId)
                && (string.IsNullOrEmpty(request.providerId) || e.providerId == request.providerId)
                && (eventStart == null || e.eventTime >= eventStart) && (eventEnd == null || e.eventTime <= eventEnd)
                && (request.entityType == EmrTrackingEntities.All || e.entityTypeId == request.entityTypeId)
                && (request.actionType == EmrTrackingActions.All || e.actionTypeId == request.actionTypeId)
                && (!request.newOnly || e.isNew)).OrderBy(e => e.eventTime), request.itemsPerCall);
            var payload = writeList(new EvleviaGetMu2MetricsResponse { trackingEvents = found }, found);
            found.ForEach(e => e.isNew = false);
            return payload;
        }

        private string getMu2Counters(EvleviaGetMu2CountersRequest request)
        {
            var activityStart = request.activityStart.apiGetValidDate();
            var activityEnd = request.activityEnd.apiGetValidDate();
            var counters = events.Where(e => (activityStart == null || e.eventTime >= activityStart) && (activityEnd == null || e.eventTime <= activityEnd)
                && (string.IsNullOrEmpty(request.providerId) || e.providerId == request.providerId))
                .GroupBy(e => new { e.providerId, e.entityTypeId, e.actionTypeId })
                .Select(g => new EvleviaMu2CounterItem
                {
                    providerId = g.Key.providerId,
                    entityTypeId = g.Key.entityTypeId,
                    actionTypeId = g.Key.actionTypeId,
                    uniquePatients = g.Select(e => e.patientId).Distinct().Count()
                }).ToList();
            return writeList(new EvleviaGetMu2CountersResponse { trackingCounters = counters }, counters);
        }

        private string getMessagesFromPatient(EvleviaGetSecureMessagesRequest request)
        {
            var eventStart = request.eventStart.apiGetValidDate();
            var eventEnd = request.eventEnd.apiGetValidDate();
            var found = take(seed.messagesFromPatients.Where(m => (string.IsNullOrEmpty(request.providerId) || m.providerId == request.providerId)
                && (string.IsNullOrEmpty(request.patientId) || m.patientId == request.patientId)
                && (request.messageType == SecureMessageTypes.NotSpecified || m.messageTypeId == request.messageTypeId)
                && (eventStart == null || m.createdTime.apiGetValidDate() >= eventStart) && (eventEnd == null || m.createdTime.apiGetValidDate() <= eventEnd)
                && (!request.unreadOnly || string.IsNullOrEmpty(m.readTime))), request.itemsPerCall);
            var payload = write(new EvleviaPatientMessages { patientInfo = null, messages = found });
            found.ForEach(m => m.readTime = DateTime.Now.ToString("s"));
            return payload;
        }

        private EvleviaPostMessagesToPatientResponse postMessagesToPatient(EvleviaPatientMessages request)
        {
            var items = request.messages.SelectMany(m => new[] { new StubPostItem
            {
                type = EmrLogItemTypes.SecureMessage,
                id = m.messageId,
                check = () => postedMessageIds.Contains(m.messageId) ? EmrSecureMessageValidationCodes.DuplicateMessageID : (Enum)null,
                keep = () =>
                {
                    postedMessageIds.Add(m.messageId);
                    track(request.patientInfo.patientID, m.providerId, EmrTrackingEntities.SecureMessage, EmrTrackingActions.Received);
                }
            } }.Concat((m.attachments ?? new List<EvleviaAttachment>()).Select(a => new StubPostItem
            {
                type = EmrLogItemTypes.MessageAttachment,
                id = a.attachmentId,
                check = () => checkDocument(a, true),
                keep = () => { }
            })));
            return post(new EvleviaPostMessagesToPatientResponse(), request.patientInfo, items);
        }

        /// <summary>
        /// Each accepted document becomes a shared article under a new id.
        /// </summary>
        private EvleviaPostEducationalDocumentsResponse uploadEducationalDocuments(SharedEducationalDocumentsRequest request)
        {
            var response = new EvleviaPostEducationalDocumentsResponse { articles = new List<EvleviaAssignedArtice>() };
            return checkItems(response, request.sharedDocuments.Select(d => new StubPostItem
            {
                type = EmrLogItemTypes.EducationDocument,
                id = d.documentId,
                check = () => checkDocument(d, false) ?? ((d.formatType == EmrDocumentFormats.BinaryFile || d.formatType == EmrDocumentFormats.TextFile) && string.IsNullOrEmpty(d.originalFileName)
                    ? EmrDocumentValidationCodes.UnsupportedMimeOrExtension : (Enum)null),
                keep = () =>
                {
                    var article = new EvleviaAssignedArtice { documentId = d.documentId, articleId = Guid.NewGuid().ToString() };
                    response.articles.Add(article);
                    d.documentId = article.articleId;
                    seed.sharedArticles.Add(d);
                }
            }));
        }

        private StubPostItem document(EmrLogItemTypes type, EvleviaDocumentBase document, EvleviaPatientBase patient, string providerId, EmrTrackingEntities entity)
        {
            return new StubPostItem
            {
                type = type,
                id = document?.documentId,
                check = () => checkDocument(document, false),
                keep = () => track(patient.patientID, providerId, entity, EmrTrackingActions.Received)
            };
        }

        private Enum checkDocument(EvleviaDocumentBase document, bool attachment)
        {
            if (document == null)
                return EmrDocumentValidationCodes.EmptyDocumentBody;
            switch (document.formatType)
            {
                case EmrDocumentFormats.Unknown:
                    return EmrDocumentValidationCodes.UnknownDocumentFormat;
                case EmrDocumentFormats.AtricleId:
                    if (string.IsNullOrEmpty(document.documentId))
                        return EmrDocumentValidationCodes.ArticleIdIsEmpty;
                    return seed.sharedArticles.Any(a => a.documentId == document.documentId) ? null : (Enum)EmrDocumentValidationCodes.RequestedArticleNotFound;
                case EmrDocumentFormats.AAOArticleId:
                    return document.documentId.apiGetValidNumber() > 0 ? null : (Enum)EmrDocumentValidationCodes.AAOArticleIncorrecId;
            }
            if (string.IsNullOrEmpty(document.fileContent))
                return EmrDocumentValidationCodes.EmptyDocumentBody;
            Uri url;
            if (document.formatType == EmrDocumentFormats.Url && !(Uri.TryCreate(document.fileContent, UriKind.Absolute, out url) && (url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps)))
                return EmrDocumentValidationCodes.UnsupportedUrlSchema;
            if (attachment && document.formatType == EmrDocumentFormats.BinaryFile && !isBase64(document.fileContent))
                return EmrSecureMessageValidationCodes.ContentIsNotBase64;
            return null;
        }

        private static bool isBase64(string content)
        {
            try
            {
                Convert.FromBase64String(content);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private Enum checkPortalLogin(EvleviaPostPatientCredentialsRequest login)
        {
            if (string.IsNullOrEmpty(login.portalLoginName) || string.IsNullOrEmpty(login.portalPassword))
                return EmrPatientValidationCodes.InvalidId;
            string loginName;
            return portalLogins.TryGetValue(login.patientID, out loginName) && loginName != login.portalLoginName ? EmrPatientValidationCodes.PatientAlreadyHasAccount : (Enum)null;
        }

        private static Enum checkPatient(EvleviaPatientBase patient)
        {
            if (patient == null || string.IsNullOrEmpty(patient.patientID))
                return EmrPatientValidationCodes.InvalidOrEmptyPatientId;
            if (string.IsNullOrEmpty(patient.first) || string.IsNullOrEmpty(patient.last))
                return EmrPatientValidationCodes.EmptyNames;
            return patient.birthdate.apiIsValidDate() ? null : (Enum)EmrPatientValidationCodes.InvalidOrEmptyBD;
        }

        /// <summary>
        /// Checks the patient and, when the patient passes, keeps it and checks each item.
        /// </summary>
        private T post<T>(T response, EvleviaPatientBase patient, IEnumerable<StubPostItem> items) where T : EvleviaPostCommonResponse
        {
            var code = checkPatient(patient);
            response.logs.Add(log(EmrLogItemTypes.Patient, patient?.patientID, code));
            if (code != null)
                return checkItems(response, new StubPostItem[0]);
            patients[patient.patientID] = patient.apiGenerateJson().apiGetFromJson<EvleviaPatient>();
            return checkItems(response, items);
        }

        /// <summary>
        /// Logs each item, keeps those that pass, and gives the response the code, message and level
        /// of its worst log.
        /// </summary>
        private static T checkItems<T>(T response, IEnumerable<StubPostItem> items) where T : EvleviaPostCommonResponse
        {
            foreach (var item in items)
            {
                var code = item.check();
                response.logs.Add(log(item.type, item.id, code));
                if (code == null)
                    item.keep();
            }
            var worst = response.logs.OrderByDescending(l => l.level).FirstOrDefault();
            if (worst != null && worst.level > 0)
            {
                response.code = worst.code;
                response.message = worst.message;
                response.level = worst.level;
            }
            return response;
        }

        private static EvleviaPostLinkedResponse log(EmrLogItemTypes type, string id, Enum code)
        {
            var log = new EvleviaPostLinkedResponse { itemType = type, itemId = id };
            if (code != null)
            {
                log.code = Convert.ToInt32(code);
                log.message = code.ToString();
                log.level = 2;
            }
            return log;
        }

        private void track(string patientId, string providerId, EmrTrackingEntities entity, EmrTrackingActions action)
        {
            events.Add(new EvleviaMu2MetricItem
            {
                eventId = Guid.NewGuid().ToString(),
                patientId = patientId,
                providerId = providerId,
                eventTime = DateTime.Now,
                entityType = entity,
                actionType = action,
                isNew = true
            });
        }
    }
}
