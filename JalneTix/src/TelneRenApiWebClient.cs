/*
 * Calls a remote practice API on behalf of one practice. Each public method sets the remote
 * function name, builds an XML or JSON request body from the caller's request object when there is
 * one, and runs the shared executeRequest step. That step optionally encrypts and hashes the body,
 * sends it through the proxy chosen for the service URL, checks and decrypts the reply payload,
 * and logs every stage under the function name. Per-call state is kept in fields such as
 * functionName, rawRequest and apiResponse, so each call overwrites the previous one's state, and
 * callers read apiResponse afterwards to learn why a method returned an empty list or null.
 */
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using TelneRen.API.Common.Requests;
using System;
using System.Collections.Generic;

namespace JalneTix
{
    public class TelneRenApiWebClient : JalneTixBase
    {
        #region Constructor/destructor

        /// <summary>
        /// Default constructor - does nothing yet
        /// </summary>
        private TelneRenApiWebClient()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TelneRenApiWebClient class
        /// </summary>
        /// <param name="serviceUrl">Service url</param>
        /// <param name="serviceUser">service user</param>
        /// <param name="servicePassword">servicwe password</param>
        public TelneRenApiWebClient(string serviceUrl, string serviceUser, string servicePassword, string encryptionKey, string practice, string instanceName, string format = "JSON")
        {
            // The null logger is set as the default here because every logging call in this class
            // goes through logger, so it must be non-null.
            logger = new TelneRenApiNullLogger();
            tokenLastUsed = DateTime.MinValue;    //indicates inited value as token never used

            url = serviceUrl;
            userId = serviceUser;
            password = servicePassword;
            practiceId = practice;
            instanceId = instanceName;
            outputFormat = format;
            encKey = encryptionKey;

            // tokenLifespan gets a fallback of 15 when the client is built.
            tokenLifespan = 15;    //default value, just in case...

            // The proxy is chosen once here from serviceUrl and is reused by every call through
            // executeRequest.
            apiProxy = TelneRenApiProxyFactory.getApiProxy(serviceUrl);

            // By default requests are hashed and reply hashes are checked, but payloads travel
            // unencrypted; executeRequest reads these four flags on each call, so a change to them
            // affects the next request.
            generateHash = true;
            validateHash = true;
            encryptionRequired = false;
            hashSupported = true;
        }
        #endregion

        /// <summary>
        /// Executes the web service request
        /// </summary>
        /// <returns></returns>
        private bool executeRequest()
        {
            // A null or empty body means a call that takes no parameters: it skips request
            // logging, encryption and hashing, and the bare security token is sent.
            bool hasRequest = !string.IsNullOrEmpty(rawRequest);
            if (hasRequest) logger.createLog(string.Format("{0}-Request", functionName), rawRequest);
            // Encryption replaces rawRequest in place, so the encrypted text is what gets hashed
            // and sent; the call is given both encKey and the current securityToken.
            if (hasRequest && encryptionRequired)
            {
                rawRequest = EvleviaEncryption.encryptPayload(rawRequest, encKey, securityToken);
                logger.createLog(string.Format("{0}-Request Encrypted", functionName), rawRequest);
            }
            // With hashing on, the token argument carries a JSON object holding the security token
            // and the SHA-512 hash of the exact body being sent. The hash is computed after any
            // encryption, so it matches the text the server receives; otherwise the bare token is
            // sent.
            if (generateHash && hashSupported && hasRequest)
            {
                var hashToken = new EvleviaHashedToken();
                hashToken.token = securityToken;
                hashToken.hash = EvleviaEncryption.getSha512Hash(rawRequest);
                var securityTokenRequest = hashToken.apiGenerateJson(true);
                apiResponse = apiProxy.executeApiCall(securityTokenRequest, functionName, practiceId, rawRequest, outputFormat);
            }
            else
            {
                apiResponse = apiProxy.executeApiCall(securityToken, functionName, practiceId, rawRequest, outputFormat);
            }
            // The raw response text is read from the proxy and logged before the null and error
            // checks below, so even rejected replies appear in the log.
            if (!string.IsNullOrEmpty(apiProxy.rawResponse)) logger.createLog(string.Format("{0}-Response", functionName), apiProxy.rawResponse ?? "");
            // A null response is replaced by an empty response with code -1, so callers reading
            // apiResponse after a false return never find it null.
            if (apiResponse == null)
            {
                apiResponse = TelneRenApiProxy.getEmptyResponse("-1", "Invalid or empty response");
                return false;
            }
            // When hasError is true the call fails before the payload is logged, hash-checked or
            // decrypted.
            if (hasError) return false;

            if (!string.IsNullOrEmpty(apiResponse.payload))
            {
                logger.createLog(string.Format("{0}-Payload", functionName), apiResponse.payload);
                // The reply hash is checked only when the server sent one. It is compared with the
                // SHA-512 of the payload as received, before decryption; a mismatch discards the
                // payload and leaves an error response with code -1.
                if (hashSupported && validateHash && !string.IsNullOrEmpty(apiResponse.hash))
                {
                    var hash = EvleviaEncryption.getSha512Hash(apiResponse.payload);
                    if (hash != apiResponse.hash)
                    {
                        apiResponse.payload = null;
                        apiResponse = TelneRenApiProxy.getEmptyResponse("-1", "Invalid payload hash");
                        return false;
                    }
                }
                // Normalizing to an empty string here means decryption and the callers' StartsWith
                // checks always get a non-null string.
                apiResponse.payload = apiResponse.payload.apiEmptyIfNull();
                // Decryption happens last, after the hash check, with the same key and token used
                // for request encryption; the decrypted payload is logged as well.
                if (encryptionRequired)
                {
                    apiResponse.payload = EvleviaEncryption.decryptPayload(apiResponse.payload, encKey, securityToken).apiEmptyIfNull();
                    logger.createLog(string.Format("{0}-Payload Decrypted", functionName), apiResponse.payload);
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the available functions for the token initialized parameters
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaAvailableFunction> getAvailableFunctions()
        {
            // Each list-returning method follows the same shape. It sets the remote function name,
            // resets apiResponse so it reflects only this call, obtains a token, sends no body,
            // and returns an empty list rather than null on any failure. A reply starting with '<'
            // is read as XML into the wrapper type; anything else is read as a JSON array into the
            // wrapper's list, so a payload beginning with '[' takes the JSON path.
            functionName = "GetAvailableFunctions";
            var fList = new List<EvleviaAvailableFunction>(); 
            apiResponse = new EvleviaResponse();
            if (!setToken()) return fList;
            // rawRequest is a field that persists from the previous call; clearing it stops
            // executeRequest from logging, encrypting, hashing and sending an old body again.
            rawRequest = null;
            if (!executeRequest()) return fList;
            if (string.IsNullOrEmpty(apiResponse.payload)) return fList;
            var rt = new EvleviaAvailabeFunctions();
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    // The XML path replaces rt entirely with the deserialized wrapper, while the
                    // JSON path only fills the list of the wrapper created above.
                    rt = apiResponse.payload.apiGetFromXml<EvleviaAvailabeFunctions>();
                }
                else
                {
                    rt.availableFunctions = apiResponse.payload.apiGetFromJsonList<EvleviaAvailableFunction>();
                }
            }
            catch (Exception ex)
            {
                // A deserialization failure is logged with the full exception chain and recorded
                // in apiResponse.result as code -1 with the exception message, so the caller can
                // tell it apart from a list that is simply empty.
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return fList;
            }
            // A deserialized wrapper whose list is null still yields the empty list, so this
            // method never returns null.
            if (rt.availableFunctions == null) return fList;

            return rt.availableFunctions;
        }

        /// <summary>
        /// Gets the practice locations for a practice
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaLocation> getLocations()
        {
            // Same flow as getAvailableFunctions, for practice locations. The wrapper is
            // EvleviaLocations, and any failure, including a null list, returns the empty list
            // created here.
            functionName = "GetLocations";
            var locations = new List<EvleviaLocation>();
            apiResponse = new EvleviaResponse();
            if (!setToken()) return locations;
            rawRequest = null;
            if (!executeRequest()) return locations;
            if (string.IsNullOrEmpty(apiResponse.payload)) return locations;
            var rt = new EvleviaLocations();
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaLocations>();
                }
                else
                {
                    rt.locations = apiResponse.payload.apiGetFromJsonList<EvleviaLocation>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return locations;
            }
            if (rt.locations == null) return locations;

            return rt.locations;
        }

        /// <summary>
        /// Gets the most receint secure messages sent by the patient
        /// </summary>
        /// <returns></returns>
        public override EvleviaPatientMessages getMessagesFromPatient(EvleviaGetSecureMessagesRequest request)
        {
            // Request-taking methods differ from the list methods in two ways: the body is
            // serialized from request, and every failure returns null instead of an empty object.
            // outputFormat is compared case-insensitively, so "XML" or "xml" gives an XML body and
            // any other value, including the default "JSON", gives JSON. request is serialized
            // without a null check, so it must be non-null. The reply format is still decided by
            // its first character, not by outputFormat.
            apiResponse = new EvleviaResponse();
            functionName = "GetMessagesFromPatient";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            // rt needs no initial value because every path either assigns it in the try or returns
            // from the catch.
            EvleviaPatientMessages rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPatientMessages>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPatientMessages>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Gets the available measures that are supported by the emr on a patient write request for MU2 counters
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaMu2CounterItem> getMu2Counters(EvleviaGetMu2CountersRequest request)
        {
            // List flow with a request body. A JSON reply is read as an array of counter items
            // into trackingCounters, while an XML reply is read into the full response type; a
            // null trackingCounters gives the empty list.
            functionName = "GetMU2Counters";
            var items = new List<EvleviaMu2CounterItem>();
            apiResponse = new EvleviaResponse();
            if (!setToken()) return items;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return items;
            if (string.IsNullOrEmpty(apiResponse.payload)) return items;
            var rt = new EvleviaGetMu2CountersResponse();
            try
            {
                if (apiResponse.payload.apiEmptyIfNull().StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaGetMu2CountersResponse>();
                }
                else
                {
                    rt.trackingCounters = apiResponse.payload.apiGetFromJsonList<EvleviaMu2CounterItem>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return items;
            }
            if (rt.trackingCounters == null) return items;

            return rt.trackingCounters;
        }

        /// <summary>
        /// Gets the available measures that are supported by the emr on a patient write request for MU2 metrics
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaMu2MetricItem> getMu2Metrics(EvleviaGetMu2MetricsRequest request)
        {
            // Mirrors getMu2Counters for metric items, which land in trackingEvents; a
            // deserialization failure or a missing list both end in the empty list created here.
            functionName = "GetMU2Metrics";
            var items = new List<EvleviaMu2MetricItem>();
            apiResponse = new EvleviaResponse();
            if (!setToken()) return items;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return items;
            if (string.IsNullOrEmpty(apiResponse.payload)) return items;
            var rt = new EvleviaGetMu2MetricsResponse();
            try
            {
                if (apiResponse.payload.apiEmptyIfNull().StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaGetMu2MetricsResponse>();
                }
                else
                {
                    rt.trackingEvents = apiResponse.payload.apiGetFromJsonList<EvleviaMu2MetricItem>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return items;
            }
            if (rt.trackingEvents == null) return items;

            return rt.trackingEvents;
        }

        /// <summary>
        /// Gets the practices under the practice id token
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaPractice> getPractices()
        {
            // No-body list call for the practices reachable with the current token; a JSON reply
            // is an array placed in availablePractices.
            functionName = "GetPractices";
            var practices = new List<EvleviaPractice>();
            apiResponse = new EvleviaResponse();
            if (!setToken()) return practices;
            rawRequest = null;
            if (!executeRequest()) return practices;
            if (string.IsNullOrEmpty(apiResponse.payload)) return practices;
            var rt = new EvleviaPractices();
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPractices>();
                }
                else
                {
                    rt.availablePractices = apiResponse.payload.apiGetFromJsonList<EvleviaPractice>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return practices;
            }
            if (rt.availablePractices == null) return practices;

            return rt.availablePractices;
        }

        /// <summary>
        /// Gets the providers for a practice
        /// </summary>
        /// <returns></returns>
        public override List<EvleviaProvider> getProviders()
        {
            // No-body list call for providers. As with the other list methods, callers check
            // apiResponse.result to tell an error apart from an empty result.
            functionName = "GetProviders";
            var providers = new List<EvleviaProvider>();
            apiResponse = new EvleviaResponse();
            if (!setToken()) return providers;
            rawRequest = null;
            if (!executeRequest()) return providers;
            if (string.IsNullOrEmpty(apiResponse.payload)) return providers;
            var rt = new EvleviaProviders();
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaProviders>();
                }
                else
                {
                    rt.providers = apiResponse.payload.apiGetFromJsonList<EvleviaProvider>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return providers;
            }
            if (rt.providers == null) return providers;

            return rt.providers;
        }

        /// <summary>
        /// Writes new chart data for a patient
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostPatientChartResponse postChart(EvleviaPostPatientChartRequest request)
        {
            // Sends a chart write. A null return covers token failure, a failed or hash-rejected
            // call, an empty reply payload and an unreadable payload; only apiResponse tells these
            // cases apart.
            apiResponse = new EvleviaResponse();
            functionName = "PostPatientChart";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostPatientChartResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostPatientChartResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostPatientChartResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Writes a new clinical summary file for the clinical sumary folder for a patient
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostClinicalSummaryResponse postClinicalSummary(EvleviaPostClinicalSummaryRequest request)
        {
            // Same request and reply flow as postChart; the reply is read as a single
            // EvleviaPostClinicalSummaryResponse, from XML or JSON according to its first
            // character.
            apiResponse = new EvleviaResponse();
            functionName = "PostClinicalSummary";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostClinicalSummaryResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostClinicalSummaryResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostClinicalSummaryResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Writes secure messages to a patient via the exchange
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostMessagesToPatientResponse postMessagesToPatient(EvleviaPatientMessages request)
        {
            // Takes the same EvleviaPatientMessages type that getMessagesFromPatient returns,
            // serializes it as the request body, and reads a single response object back.
            apiResponse = new EvleviaResponse();
            functionName = "PostMessagesToPatient";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostMessagesToPatientResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostMessagesToPatientResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostMessagesToPatientResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Writes a list of appointments for a patient
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostPatientAppointmentsResponse postPatientAppointments(EvleviaPostPatientAppointmentsRequest request)
        {
            // Writes appointments through the shared flow; an empty reply payload is treated like
            // a failure and returns null even when the call itself succeeded.
            apiResponse = new EvleviaResponse();
            functionName = "PostPatientAppointments";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostPatientAppointmentsResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostPatientAppointmentsResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostPatientAppointmentsResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Writes a patient's credential information (either LoginInfo or TokenInfo)
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostPatientCredentialsResponse postPatientCredentials(EvleviaPostPatientCredentialsRequest request, EmrCredentialTypes credentialsType)
        {
            // The credential type selects which remote function is called. The switch runs before
            // setToken, so an unrecognized type writes code -1 and a message into apiResponse,
            // logs it and returns null without requesting a token or contacting the service.
            switch (credentialsType)
            {
                case EmrCredentialTypes.PortalCredentials:
                    functionName = "PostPatientLoginInfo";
                    break;
                case EmrCredentialTypes.PracticeToken:
                    functionName = "PostPatientTokenInfo";
                    break;
                default:
                    apiResponse.result.value = "-1";
                    apiResponse.result.description = string.Format("PostPatientCredential: Unknown credential type {0}", credentialsType);
                    logger.createLog("PostPatientCredential Error", apiResponse.result.description);
                    return null;
            }
            // Once the function name is set, the flow matches the other request methods: serialize
            // in the configured format, execute, and return null on any failure.
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostPatientCredentialsResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostPatientCredentialsResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostPatientCredentialsResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// posts the educational documents to the patient that are assigned to an office or schedule
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostEducationalDocumentsResponse postEducationalDocuments(EvleviaPostPatientEducatioDocumentsRequest request)
        {
            // Sends the educational-document assignment request and reads back the same response
            // type that uploadEducationalDocuments uses.
            apiResponse = new EvleviaResponse();
            functionName = "PostEducationalDocuments";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostEducationalDocumentsResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostEducationalDocumentsResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostEducationalDocumentsResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// Searches patients matching the request
        /// </summary>
        /// <returns></returns>
        public override EvleviaPatientSearchResponse searchPatients(EvleviaPatientSearchRequest request)
        {
            // A null return can mean an empty payload as well as an error, so callers check
            // apiResponse.result before treating null as no results.
            apiResponse = new EvleviaResponse();
            functionName = "SearchPatients";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPatientSearchResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPatientSearchResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPatientSearchResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }

        /// <summary>
        /// uploads the educational documents to the last step before the can be assigned to an office or schedule
        /// </summary>
        /// <returns></returns>
        public override EvleviaPostEducationalDocumentsResponse uploadEducationalDocuments(SharedEducationalDocumentsRequest request)
        {
            // The body is built from a SharedEducationalDocumentsRequest, yet the reply is read
            // into EvleviaPostEducationalDocumentsResponse, the same type that
            // postEducationalDocuments returns.
            apiResponse = new EvleviaResponse();
            functionName = "UploadEducationalDocuments";
            if (!setToken()) return null;
            rawRequest = outputFormat.ToLower() == "xml" ? request.apiGenerateXml(false) : request.apiGenerateJson(false);
            if (!executeRequest()) return null;
            if (string.IsNullOrEmpty(apiResponse.payload)) return null;
            EvleviaPostEducationalDocumentsResponse rt;
            try
            {
                if (apiResponse.payload.StartsWith("<"))
                {
                    rt = apiResponse.payload.apiGetFromXml<EvleviaPostEducationalDocumentsResponse>();
                }
                else
                {
                    rt = apiResponse.payload.apiGetFromJson<EvleviaPostEducationalDocumentsResponse>();
                }
            }
            catch (Exception ex)
            {
                logger.createExceptionLog(string.Format("{0}-Payload Deserialization Exception", functionName), "", ex);
                apiResponse.result.value = "-1";
                apiResponse.result.description = string.Format("Exception at Payload Deserialization: {0}", ex.Message);
                return null;
            }
            return rt;
        }
    }
}
