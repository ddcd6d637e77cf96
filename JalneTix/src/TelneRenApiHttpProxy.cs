/*
 * Sends the four API operations as form-encoded HTTP POSTs to uri plus an operation path, and
 * hands the reply text to getTelneRenApiResponse with the requested output format. Each operation
 * clears rawResponse, builds a body whose values pass through encodeParameter, encodes it as UTF-8
 * and calls executeWebRequestPost. That method reads the reply as XML and keeps only the first
 * text node. An exception while sending or reading becomes an EvleviaResponse with result value
 * "-1" and the message, while parsing by getTelneRenApiResponse runs outside that try.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;

namespace JalneTix
{
    /// <summary>
    /// .NET Client for the TelneRen api.
    /// It calls API functions via HTTP call.
    /// </summary>
    public class TelneRenApiHttpProxy : TelneRenApiProxy
    {
        /// <summary>
        /// No direct access to the private consructor
        /// </summary>
        private TelneRenApiHttpProxy()
        {
        }
        /// <summary>
        /// The only accepted constructor
        /// </summary>
        /// <param name="serviceUrl">The WebService URL of the TelneRen API</param>
        public TelneRenApiHttpProxy(string serviceUrl )
        {
            uri = serviceUrl;
        }
        /// <summary>
        /// Gets a security token from the API
        /// </summary>
        public override EvleviaResponse getSecurityToken( string userId, string password, string instanceId, string outputFormat = "JSON")
        {
            // Cleared first so that after a failed call rawResponse no longer holds an earlier
            // reply.
            rawResponse = "";

            try
            {
                string apiUrl = $"{uri}/getSecurityToken";
                // Every value is percent-encoded; a null argument is sent as an empty field.
                string evleviaData = $"userId={encodeParameter(userId)}&password={encodeParameter(password)}&instanceId={encodeParameter(instanceId)}&outputFormat={encodeParameter(outputFormat)}";
                byte[] postData = Encoding.UTF8.GetBytes(evleviaData);
                // executeWebRequestPost returns only the inner text, so rawResponse never holds
                // the XML wrapper.
                rawResponse = executeWebRequestPost(apiUrl, postData);
            }
            catch (Exception ex)
            {

                EvleviaResponse response = new EvleviaResponse();
                response.result = new EvleviaCallResult();
                response.result.value = "-1";
                response.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return response;
            }
            return getTelneRenApiResponse(rawResponse, outputFormat );
        }
        public override EvleviaResponse executeApiCall( string securityToken, string functionName, string practiceid, string parameters, string outputFormat = "JSON")
        {
            rawResponse = "";

            try
            {
                string apiUrl = $"{uri}/executeAPICall";
                // The form field is named practiceId and parameters goes last; it is encoded
                // whole, so "a=1&b=2" travels as "a%3D1%26b%3D2" and cannot split into extra form
                // fields.
                string evleviaData = $"securityToken={encodeParameter(securityToken)}&functionName={encodeParameter(functionName)}&practiceId={encodeParameter(practiceid)}&outputFormat={encodeParameter(outputFormat)}&parameters={encodeParameter(parameters)}";
                byte[] postData = Encoding.UTF8.GetBytes(evleviaData);
                rawResponse = executeWebRequestPost(apiUrl, postData);
            }
            catch (Exception ex)
            {

                EvleviaResponse response = new EvleviaResponse();
                response.result = new EvleviaCallResult();
                response.result.value = "-1";
                response.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return response;
            }
            return getTelneRenApiResponse(rawResponse, outputFormat);
        }
        public override EvleviaResponse invalidateToken(string securityToken, string userId, string password, string outputFormat = "JSON")
        {
            rawResponse = "";

            try
            {
                // invalidateToken and keepTokenAlive send identical fields and differ only in the
                // path.
                string apiUrl = $"{uri}/invalidateToken";
                string evleviaData = $"securityToken={encodeParameter(securityToken)}&userId={encodeParameter(userId)}&password={encodeParameter(password)}&outputFormat={encodeParameter(outputFormat)}";
                byte[] postData = Encoding.UTF8.GetBytes(evleviaData);
                rawResponse = executeWebRequestPost(apiUrl, postData);
            }
            catch (Exception ex)
            {

                EvleviaResponse response = new EvleviaResponse();
                response.result = new EvleviaCallResult();
                response.result.value = "-1";
                response.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return response;
            }
            return getTelneRenApiResponse(rawResponse, outputFormat);
        }
        public override EvleviaResponse keepTokenAlive(string securityToken, string userId, string password, string outputFormat = "JSON")
        {
            rawResponse = "";

            try
            {
                string apiUrl = $"{uri}/keepTokenAlive";
                string evleviaData = $"securityToken={encodeParameter(securityToken)}&userId={encodeParameter(userId)}&password={encodeParameter(password)}&outputFormat={encodeParameter(outputFormat)}";
                byte[] postData = Encoding.UTF8.GetBytes(evleviaData);
                rawResponse = executeWebRequestPost(apiUrl, postData);
            }
            catch (Exception ex)
            {

                EvleviaResponse response = new EvleviaResponse();
                response.result = new EvleviaCallResult();
                response.result.value = "-1";
                response.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return response;
            }
            return getTelneRenApiResponse(rawResponse, outputFormat);
        }
        private string executeWebRequestPost(string endPointUrl, byte[] postData)
        {
            string webResponse = string.Empty;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(endPointUrl);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Both timeouts are 90000 ms, that is 90 seconds: Timeout covers GetRequestStream and
            // GetResponse, and ReadWriteTimeout covers each stream read or write.
            request.Timeout = 90000;
            request.ReadWriteTimeout = 90000;
            // ContentLength must be set before GetRequestStream and must match the bytes written
            // next.
            request.ContentLength = postData.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(postData, 0, postData.Length);


                // GetResponse is called while the request stream is still open; a non-success HTTP
                // status throws WebException here, which each caller turns into a "-1" result.
                WebResponse response = request.GetResponse();

                using (Stream responseStream = response.GetResponseStream())
                {
                    // The reply is read as XML: after MoveToContent, the loop returns the value of
                    // the first Text node, and a reply whose payload sits in CDATA or has no text
                    // node leaves the empty string.
                    XmlReader reader = XmlReader.Create(responseStream);
                    reader.MoveToContent();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            webResponse = reader.Value;
                            break;
                        }
                    }
                }
            }
            // Malformed XML throws from the reader and reaches the caller's catch.
            return webResponse;
        }
        protected string encodeParameter(string input)
        {
            // Null becomes an empty field; EscapeDataString percent-encodes reserved characters,
            // so "p@ss w&rd" becomes "p%40ss%20w%26rd".
            return Uri.EscapeDataString(input ?? "");
        }
    }
}
