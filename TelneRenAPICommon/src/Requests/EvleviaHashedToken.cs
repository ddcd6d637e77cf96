/*
 * Pairs a token string with a hash string; both start null.
 */
using System.Web;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaHashedToken : ISBASeriazable
    {
        public string token { get; set; }
        public string hash { get; set; }
    }
}
