// Stand-in for the TelneRen API service: its four calls, with the accounts, tokens, payload
// encryption and hashes of the real one, and the functions that the client sends.
using System;
using System.Collections.Generic;
using System.Linq;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using TelneRen.API.Common.Requests;

namespace TelneRenApiStub
{
    public partial class TelneRenApiStubService
    {
        private class StubSession
        {
            public StubAccount account;
            public DateTime lastUsed;
        }

        private readonly StubSeed seed;
        private readonly Dictionary<string, StubSession> sessions = new Dictionary<string, StubSession>();
        private readonly Dictionary<string, EvleviaPatient> patients = new Dictionary<string, EvleviaPatient>();
        private readonly List<EvleviaMu2MetricItem> events;

        /// <summary>
        /// The account of the call being served, and whether it asked for XML.
        /// </summary>
        private StubAccount account;
        private bool xmlOutput;

        public TelneRenApiStubService(StubSeed startData)
        {
            seed = startData;
            foreach (var patient in seed.patients)
                patients[patient.patientID] = patient;
            events = seed.trackingEvents.Select(e => new EvleviaMu2MetricItem
            {
                eventId = Guid.NewGuid().ToString(),
                patientId = e.patientId,
                providerId = e.providerId,
                eventTime = DateTime.Now.AddDays(-e.daysAgo),
                entityType = e.entityType,
                actionType = e.actionType,
                isNew = true
            }).ToList();
        }

        public string getSecurityToken(string userId, string password, string instanceId, string outputFormat)
        {
            var response = new EvleviaResponse("getSecurityToken");
            var caller = seed.accounts.FirstOrDefault(a => a.userId == userId && a.password == password && a.instanceId == instanceId);
            if (caller == null)
                return error(response, "401", "Invalid user, password or instance", outputFormat);
            response.payload = Guid.NewGuid().ToString();
            sessions[response.payload] = new StubSession { account = caller, lastUsed = DateTime.Now };
            response.apiInfo.encryption = caller.encryption.ToString();
            response.hash = caller.hashing ? EvleviaEncryption.getSha512Hash(response.payload) : "false";
            return serialize(response, outputFormat);
        }

        public string keepTokenAlive(string securityToken, string userId, string password, string outputFormat)
        {
            var response = new EvleviaResponse("keepTokenAlive");
            var session = findSession(securityToken);
            if (session == null || session.account.userId != userId || session.account.password != password)
                return error(response, "401", "Invalid token, user or password", outputFormat);
            session.lastUsed = DateTime.Now;
            response.payload = securityToken;
            return serialize(response, outputFormat);
        }

        public string invalidateToken(string securityToken, string userId, string password, string outputFormat)
        {
            var response = new EvleviaResponse("invalidateToken");
            var session = findSession(securityToken);
            if (session == null || session.account.userId != userId || session.account.password != password)
                return error(response, "401", "Invalid token, user or password", outputFormat);
            sessions.Remove(securityToken);
            return serialize(response, outputFormat);
        }

        public string executeAPICall(string securityToken, string functionName, string practiceid, string outputFormat, string parameters)
        {
            var response = new EvleviaResponse(functionName);
            var hashedToken = securityToken.isJsonString() ? securityToken.apiGetFromJson<EvleviaHashedToken>() : new EvleviaHashedToken { token = securityToken };
            var session = findSession(hashedToken.token);
            if (session == null)
                return error(response, "401", "Invalid or expired security token", outputFormat);
            session.lastUsed = DateTime.Now;
            if (hashedToken.hash != null && hashedToken.hash != EvleviaEncryption.getSha512Hash(parameters ?? ""))
                return error(response, "400", "Invalid parameters hash", outputFormat);
            if (practiceid != session.account.practiceId)
                return error(response, "403", $"Practice {practiceid} is not available to this account", outputFormat);
            if (!session.account.functions.Any(f => f.functionName == functionName))
                return error(response, "403", $"Function {functionName} is not available to this account", outputFormat);

            account = session.account;
            xmlOutput = string.Equals(outputFormat, "xml", StringComparison.OrdinalIgnoreCase);
            response.apiInfo.encryption = account.encryption.ToString();
            try
            {
                if (account.encryption && !string.IsNullOrEmpty(parameters))
                    parameters = EvleviaEncryption.decryptPayload(parameters, account.encryptionKey, hashedToken.token);
                response.payload = execute(functionName, parameters);
            }
            catch (Exception ex)
            {
                return error(response, "400", $"Unable to read the parameters of {functionName}: {ex.Message}", outputFormat);
            }
            if (account.encryption && !string.IsNullOrEmpty(response.payload))
                response.payload = EvleviaEncryption.encryptPayload(response.payload, account.encryptionKey, hashedToken.token);
            if (account.hashing && !string.IsNullOrEmpty(response.payload))
                response.hash = EvleviaEncryption.getSha512Hash(response.payload);
            return serialize(response, outputFormat);
        }

        /// <summary>
        /// Finds a live token; one unused for longer than its account's lifespan is ended here.
        /// </summary>
        private StubSession findSession(string token)
        {
            StubSession session;
            if (string.IsNullOrEmpty(token) || !sessions.TryGetValue(token, out session))
                return null;
            if (session.lastUsed.AddMinutes(session.account.tokenLifespan) >= DateTime.Now)
                return session;
            sessions.Remove(token);
            return null;
        }

        private static string error(EvleviaResponse response, string code, string description, string outputFormat)
        {
            response.result.value = code;
            response.result.description = description;
            return serialize(response, outputFormat);
        }

        private static string serialize(EvleviaResponse response, string outputFormat)
        {
            return string.Equals(outputFormat, "xml", StringComparison.OrdinalIgnoreCase) ? response.getXml() : response.getJson();
        }

        private static T read<T>(string parameters) where T : ISBASeriazable, new()
        {
            if (string.IsNullOrEmpty(parameters))
                return new T();
            return parameters.isXmlString() ? parameters.apiGetFromXml<T>() : parameters.apiGetFromJson<T>();
        }

        private string write<T>(T reply) where T : ISBASeriazable, new()
        {
            return xmlOutput ? reply.apiGenerateXml() : reply.apiGenerateJson();
        }

        /// <summary>
        /// Lists go out as the XML container that the client reads, or as a bare JSON list.
        /// </summary>
        private string writeList<TContainer, T>(TContainer container, List<T> list) where TContainer : ISBASeriazable, new() where T : ISBASeriazable
        {
            return xmlOutput ? container.apiGenerateXml() : list.apiGenerateJsonList();
        }

        private static List<T> take<T>(IEnumerable<T> items, int itemsPerCall)
        {
            return (itemsPerCall > 0 ? items.Take(itemsPerCall) : items).ToList();
        }

        private static DateTime? localTime(DateTime? time)
        {
            return time.HasValue && time.Value.Kind == DateTimeKind.Utc ? time.Value.ToLocalTime() : time;
        }
    }
}
