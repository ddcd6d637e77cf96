/*
 * Writes each log entry to its own file inside a per-day subfolder of a base folder. getLogFile
 * asks getLogFolder for the base folder plus a yyyyMMdd folder, created on demand. It then names
 * the file from the time to the millisecond, a per-instance counter and the trimmed log name, and
 * createLog writes the text there. Folder and write failures are swallowed, and no file is written
 * when no folder is available.
 */
using System;
using System.IO;

namespace JalneTix
{
    public class TelneRenApiFileLogger : TelneRenApiLogger
    {

        protected string format { get; set; }
        /// <summary>
        /// Starts at -1 so the first file gets 000; it never resets, and past 999 the padding
        /// simply stops, giving for example 1000.
        /// </summary>
        protected int logCounter = -1;

        private TelneRenApiFileLogger()
        {
        }
        public TelneRenApiFileLogger(string baseFolder, string fileExtensions = "txt")
        {
            folder = baseFolder;
            format = fileExtensions.Trim().ToLower();
            try
            {

                if (!Directory.Exists(baseFolder))
                    Directory.CreateDirectory(baseFolder);
            }
            catch{ }
        }
        public override void createLog(string logName, string logText)
        {
            string logFileName = getLogFile( logName);
            if (!string.IsNullOrEmpty(logFileName))
            {
                try
                {
                    File.WriteAllText( logFileName, logText);
                }
                catch{ }
            }                   
        }
        /// <summary>
        /// Returns the base folder plus a yyyyMMdd subfolder with a trailing separator, or null
        /// when no base folder is set or it cannot be created.
        /// </summary>
        protected string getLogFolder()
        {
            if (string.IsNullOrEmpty(folder))
                return null;
            string logFolder = folder;
            try
            {
                logFolder = Path.Combine(logFolder, DateTime.Now.ToString( "yyyyMMdd"));
                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);
            }
            catch
            {
                return null;
            }
            return logFolder + Path.DirectorySeparatorChar;
        }
        protected string getLogFile(string logName)
        {
            string logFolder = getLogFolder();
            if (string.IsNullOrEmpty(logFolder))
                return null;

            logCounter++;
            // At 14:05:09.123 with counter 7, name " call " and format "txt", the file name is
            // 140509123-007-call.txt.
            return $"{logFolder}{DateTime.Now.ToString( "HHmmssfff")}-{logCounter.ToString().PadLeft(3, '0')}-{logName.Trim()}.{format}";
        }
    }
}
