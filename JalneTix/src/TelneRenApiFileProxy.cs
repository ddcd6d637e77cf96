/*
 * Serves the four proxy operations from a file instead of a live service, so the same stored
 * response comes back for every call. Each operation ignores every argument except outputFormat,
 * rereads the whole file at uri, and passes the text to getTelneRenApiResponse for parsing. A read
 * failure of any kind returns an EvleviaResponse whose result value is "-1" and whose description
 * carries the exception message, rather than throwing.
 */
using System;
using System.IO;
using TelneRen.API.Common.Data;

namespace JalneTix
{
    public class TelneRenApiFileProxy : TelneRenApiProxy
    {
        private TelneRenApiFileProxy()
        {
        }
        public TelneRenApiFileProxy(string filePath)
        {
            // The file path is kept in uri, the same field the HTTP proxy uses for the service
            // address.
            uri = filePath;
        }

        public override EvleviaResponse getSecurityToken(string userId, string password, string instanceId, string outputFormat = "JSON")
        {
            string response;
            try
            {
                // The file is read on each call, so changing it between calls changes the next
                // response.
                response = File.ReadAllText(uri);
            }
            catch (Exception ex)
            {

                // The same "-1" failure shape is built in every operation here and in the HTTP
                // proxy, so code checking result.value sees file errors and HTTP errors alike.
                EvleviaResponse r = new EvleviaResponse();
                r.result = new EvleviaCallResult();
                r.result.value = "-1";
                r.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return r;
            }

            return getTelneRenApiResponse(response, outputFormat);
        }
        /// <summary>
        /// functionName, practiceid and parameters do not affect the result; every call returns the
        /// file's content.
        /// </summary>
        public override EvleviaResponse executeApiCall(string securityToken, string functionName, string practiceid, string parameters, string outputFormat = "JSON")
        {
            string response;
            try
            {
                response = File.ReadAllText(uri);
            }
            catch (Exception ex)
            {

                EvleviaResponse r = new EvleviaResponse();
                r.result = new EvleviaCallResult();
                r.result.value = "-1";
                r.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return r;
            }

            return getTelneRenApiResponse(response, outputFormat);

        }
        public override EvleviaResponse keepTokenAlive(string securityToken, string userId, string password, string outputFormat = "JSON")
        {
            string response;
            try
            {
                response = File.ReadAllText(uri);
            }
            catch (Exception ex)
            {

                EvleviaResponse r = new EvleviaResponse();
                r.result = new EvleviaCallResult();
                r.result.value = "-1";
                r.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return r;
            }

            return getTelneRenApiResponse(response, outputFormat);
        }
        public override EvleviaResponse invalidateToken(string securityToken, string userId, string password, string outputFormat = "JSON")
        {
            string response;
            try
            {
                response = File.ReadAllText(uri);
            }
            catch (Exception ex)
            {

                EvleviaResponse r = new EvleviaResponse();
                r.result = new EvleviaCallResult();
                r.result.value = "-1";
                r.result.description = $"Unable to communicate with API. Error: {ex.Message}";
                return r;
            }

            return getTelneRenApiResponse(response, outputFormat);
        }
    }
}
