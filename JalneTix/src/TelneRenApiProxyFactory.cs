using System;
using System.Configuration;

namespace JalneTix
{
    public static class TelneRenApiProxyFactory
    {
        public static ITelneRenApiProxy getApiProxy(string serviceUrl)
        {
            // Only URLs starting with "http" (this includes "https") reach a real server; anything
            // else, including null, gets the fake-response proxy.
            if (!string.IsNullOrEmpty(serviceUrl) && serviceUrl.ToLower().StartsWith("http"))
            {
                // all evlevia api functions are available via https
                string protocol = ConfigurationManager.AppSettings["SELRARIA.Protocol"];
                // The SELRARIA.Protocol setting "http" in any case selects plain form POST; any other
                // value or no setting selects SOAP.
                if (!string.IsNullOrEmpty(protocol) && string.Equals(protocol, "http", StringComparison.InvariantCultureIgnoreCase))
                return new TelneRenApiHttpProxy( serviceUrl);

                return new TelneRenApiWebProxy(serviceUrl);
            }
            // this is when you just simulate response using the fake response
            return new TelneRenApiNullProxy(serviceUrl);
        }
    }
}
