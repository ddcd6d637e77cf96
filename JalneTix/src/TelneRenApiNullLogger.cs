namespace JalneTix
{
    public class TelneRenApiNullLogger : TelneRenApiLogger
    {

        /// <summary>
        /// Discards every entry; use where logging must be switched off.
        /// </summary>
        public override void createLog(string logName, string logText)
        {
            // do not do anything
        }
    }
}
