using System;

namespace JalneTix
{
    /// <summary>
    /// Takes the client's request, response and payload texts and its exceptions.
    /// </summary>
    public interface ITelneRenApiLogger
    {
        void createLog(string logName, string logText);
        void createExceptionLog(string logName, string logText, Exception ex);
    }
}
