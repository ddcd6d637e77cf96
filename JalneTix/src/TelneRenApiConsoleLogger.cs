/*
 * Writes each log entry to standard output as one line, name and text joined by a colon.
 */
using System;

namespace JalneTix
{
    public class TelneRenApiConsoleLogger : TelneRenApiLogger
    {
        public override void createLog(string logName, string logText)
        {
            Console.WriteLine("{0}:{1}", logName, logText);
        }
    }
}
