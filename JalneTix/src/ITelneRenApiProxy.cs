using TelneRen.API.Common.Data;

namespace JalneTix
{
    /// <summary>
    /// Carries the calls of the TelneRen API to the service and keeps its last raw reply.
    /// </summary>
    public interface ITelneRenApiProxy
    {
        string rawResponse { get; set; }

        EvleviaResponse getSecurityToken(string userId, string password, string instanceId, string outputFormat = "JSON");
        EvleviaResponse executeApiCall(string securityToken, string functionName, string practiceid, string parameters, string outputFormat = "JSON");
    }
}
