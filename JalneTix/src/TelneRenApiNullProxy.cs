using TelneRen.API.Common;
using TelneRen.API.Common.Data;

namespace JalneTix
{
    /// <summary>
    /// Base TelneRen API client that does not do any real work and returns fake response each time. 
    /// </summary>

    public class TelneRenApiNullProxy : TelneRenApiProxy
    {
        /// <summary>
        /// Inherits the fake replies of the base class for every call; the URL is stored but never
        /// used.
        /// </summary>
        private TelneRenApiNullProxy()
        {
        }
        public TelneRenApiNullProxy(string nullUrl)
        {
            uri = nullUrl;
        }

    }
}
