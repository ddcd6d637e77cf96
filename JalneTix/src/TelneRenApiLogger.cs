/*
 * Builds log text for API traffic. Subclasses supply createLog, which receives every entry.
 * createExceptionLog appends the details of an exception chain to the caller's text and passes the
 * result to createLog under the same name.
 */
using System;
using System.Text;

namespace JalneTix
{
    public abstract class TelneRenApiLogger : ITelneRenApiLogger
    {
        protected string folder = @"c:\inetpub\Logs\ApiTraffic";

        protected TelneRenApiLogger() { }

        public abstract void createLog(string logName, string logText);

        public void createExceptionLog(string logName, string logText, Exception ex)
        {
            var sb = new StringBuilder(logText);
            sb.Append("--------------------EXCEPTION DETAILS--------------");
            sb.AppendLine();
            // Walks from the outer exception inward, adding MESSAGE, SOURCE and STACK lines for
            // each one, with an inner-exception divider only when another follows; a null
            // exception leaves just the header after logText.
            while (ex != null)
            {
                sb.AppendFormat("MESSAGE:{0}", ex.Message);
                sb.AppendLine();
                sb.AppendFormat("SOURCE:{0}", ex.Source);
                sb.AppendLine();
                sb.AppendFormat("STACK:{0}", ex.StackTrace);
                sb.AppendLine();
                if (ex.InnerException == null)
                {
                    break;
                }
                sb.Append("------- INNER EXCEPTION ------");
                sb.AppendLine();
                ex = ex.InnerException;
            }
            createLog(logName, sb.ToString());
        }

        protected string getExceptionDetails(Exception ex)
        {
            return null;
        }
    }
}
