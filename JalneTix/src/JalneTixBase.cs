/*
 * Wraps a remote API client and obtains a security token only when needed, keeping it while it is
 * still in use. Derived classes call setToken before a request. If the cached token is missing or
 * has gone unused longer than its lifespan plus 15 seconds, securityToken logs in through the
 * proxy, keeps the token, and records the encryption and hash flags from the login reply. The
 * token and apiResponse are shared by all calls, so hasError and rawResponse always describe the
 * most recent call. Each operation method throws NotImplementedException unless a derived class
 * overrides it.
 */
using System;
using System.Collections.Generic;


using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;

namespace JalneTix
{
    public abstract class JalneTixBase : IJalneTix
    {       

         /// <summary>
         /// Holds the login payload only after a login whose result value is "0", and is set back
         /// to null by any failed login.
         /// </summary>
         private string token = null;

        public EvleviaResponse apiResponse { get; set; }
        public ITelneRenApiProxy apiProxy { get; set; }
        public ITelneRenApiLogger logger { get; set; }

        public string encKey { get; set; }
        public string practiceId { get; set; }
        public string userId { get; set; }
        public string password { get; set; }
        public string url { get; set; }

        public string instanceId { get; set; }
        public string outputFormat { get; set; }
        public bool encryptionRequired { get; set; } = false;
        public bool generateHash { get; set; } = false;
        public bool validateHash { get; set; } = false;
        protected bool hashSupported { get; set; } = false;        
        
        /// <summary>
        /// True when there is no token, no response, no result, or a result code other than "0".
        /// </summary>
        public bool hasError { get { return (string.IsNullOrEmpty(this.token) || this.apiResponse == null || this.apiResponse.result == null || this.apiResponse.result.value != "0"); } }
        /// <summary>
        /// Returns null until a proxy has been created.
        /// </summary>
        public string rawResponse { get { return this.apiProxy?.rawResponse; } }

        public string rawRequest { get; set; }

        protected string functionName { get; set; }
        private static string apiClientVersion = "3.1.02";
        private static string apiClientTimestamp = "4/10/2018 5:00pm EST";
        public static string currentVersion { get { return $"{apiClientVersion} {apiClientTimestamp}"; } }

        /// <summary>
        /// Counted in minutes, so zero still leaves a 15 second window after each use.
        /// </summary>
        public int tokenLifespan { get; set; }
        public DateTime tokenLastUsed { get; set; } = default(DateTime);
       
        /// <summary>
        /// Reading this property can perform a network login, default outputFormat to JSON and
        /// replace apiResponse, and it refreshes tokenLastUsed even when the login fails.
        /// </summary>
        protected string securityToken
        {
            get
            {
                if (!this.isTokenValid)
                {
                    // The proxy is built from url only once; a later change to url does not affect
                    // a proxy that already exists.
                    if (this.apiProxy == null)
                        this.apiProxy = TelneRenApiProxyFactory.getApiProxy(this.url);

                    this.apiResponse = new EvleviaResponse();

                    //if blank, use JSON
                    if (string.IsNullOrEmpty(this.outputFormat))
                        this.outputFormat = "JSON";

                    // The login reply replaces the blank response set just above, so hasError
                    // reflects whether the login succeeded.
                    this.apiResponse = this.apiProxy.getSecurityToken(this.userId, this.password, this.instanceId, this.outputFormat);

                    this.token = this.apiResponse.result.value == "0" ? this.apiResponse.payload : null;                    

                    // Recomputed on every login; it is false when apiInfo is absent, and the false
                    // default argument is passed to apiGetBooleanValue.
                    this.encryptionRequired = (this.apiResponse.apiInfo != null && SelraRiaHelpers.apiGetBooleanValue(this.apiResponse.apiInfo.encryption, false));
                    // Only the exact string "false" turns hashing off. For example, an empty hash
                    // gives true, "true" gives true and "false" gives false.
                    this.hashSupported = (string.IsNullOrEmpty(this.apiResponse.hash) || this.apiResponse.hash != "false");        
                }

                this.tokenLastUsed = DateTime.Now;

                return this.token;
            }
        }

        /// <summary>
        /// Gives a sliding expiry, because every token access moves tokenLastUsed forward. For
        /// example, with a lifespan of 20 and a last use at 10:00:00, the token stays valid until
        /// 10:20:15.
        /// </summary>
        private bool isTokenValid { get { return !string.IsNullOrEmpty(this.token) && (this.tokenLastUsed.AddMinutes(this.tokenLifespan).AddSeconds(15) > DateTime.Now); } }      

        /// <summary>
        /// Returns false only when a fresh login yields no token. On success it clears apiResponse
        /// and the proxy's raw response, so that the next call's results are not mixed with the
        /// last one's.
        /// </summary>
        protected bool setToken()
        {
            if (!this.isTokenValid)
            {
                // The property is read only for its side effect of logging in when needed.
                _ = this.securityToken;
                // The check is repeated because the getter stamps tokenLastUsed whether or not it
                // succeeds, so only an empty token can make this fail.
                if (!this.isTokenValid)
                    return false;
            }

            this.tokenLastUsed = DateTime.Now;
            this.apiResponse = new EvleviaResponse();
            this.apiProxy.rawResponse = null;
            
            return true;
        }

        /// <summary>
        /// Each operation below is virtual and throws by default, so a derived client supports only
        /// the operations it overrides.
        /// </summary>
        public virtual EvleviaPostEducationalDocumentsResponse uploadEducationalDocuments(SharedEducationalDocumentsRequest request)
        {
            throw new NotImplementedException("UploadEducationalDocuments is not implemented");
        }
        public virtual List<EvleviaMu2MetricItem> getMu2Metrics(EvleviaGetMu2MetricsRequest request)
        {
            throw new NotImplementedException("GetMu2Metrics is not implemented");
        }
        public virtual List<EvleviaMu2CounterItem> getMu2Counters(EvleviaGetMu2CountersRequest request)
        {
            throw new NotImplementedException("GetMu2Counters is not implemented");
        }
        public virtual List<EvleviaLocation> getLocations()
        {
            throw new NotImplementedException("GetLocations is not implemented");
        }
        public virtual List<EvleviaProvider> getProviders()
        {
            throw new NotImplementedException("GetProviders is not implemented");            
        }
        public virtual List<EvleviaPractice> getPractices()
        {
            throw new NotImplementedException("GetPractices is not implemented");
        }
        public virtual List<EvleviaAvailableFunction> getAvailableFunctions()
        {
            throw new NotImplementedException("GetAvailableFunctions is not implemented");
        }
        public virtual EvleviaPostEducationalDocumentsResponse postEducationalDocuments(EvleviaPostPatientEducatioDocumentsRequest patientEducation)
        {
            throw new NotImplementedException("PostEducationalDocuments is not implemented");
        }
        public virtual EvleviaPostPatientChartResponse postChart(EvleviaPostPatientChartRequest patientChart)
        {
            throw new NotImplementedException("PostChart is not implemented");
        }
        public virtual EvleviaPostClinicalSummaryResponse postClinicalSummary(EvleviaPostClinicalSummaryRequest patientClinicalSummary)
        {
            throw new NotImplementedException("PostClinicalSummary is not implemented");
        }
        public virtual EvleviaPostPatientCredentialsResponse postPatientCredentials(EvleviaPostPatientCredentialsRequest patientCredentials, EmrCredentialTypes credentialsType)
        {
            throw new NotImplementedException("PostPatientCredentials is not implemented");
        }
        public virtual EvleviaPostMessagesToPatientResponse postMessagesToPatient(EvleviaPatientMessages request)
        {
            throw new NotImplementedException("PostMessagesToPatient is not implemented");
        }
        public virtual EvleviaPatientMessages getMessagesFromPatient(EvleviaGetSecureMessagesRequest request)
        {
            throw new NotImplementedException("GetMessagesFromPatient is not implemented");
        }
        public virtual EvleviaPostPatientAppointmentsResponse postPatientAppointments(EvleviaPostPatientAppointmentsRequest request)
        {
            throw new NotImplementedException("PostPatientAppointments is not implemented");
        }
        public virtual EvleviaPatientSearchResponse searchPatients(EvleviaPatientSearchRequest request)
        {
            throw new NotImplementedException("SearchPatients is not implemented");
        }
    }
}
