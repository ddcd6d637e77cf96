/*
 * Starts the stub service in this process, fed from stub-seed.json in the test output folder, and
 * hands out clients wired to it. The constructor loads the seed, picks the two accounts the tests
 * use, finds a free loopback port and starts the server; Dispose stops it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using JalneTix;
using TelneRenApiStub;

namespace TelneRen.API.Tests
{
    /// <summary>
    /// The stand-in service with its seed data, started in-process on a free loopback port.
    /// </summary>
    public sealed class StubHost : IDisposable
    {
        /// <summary>
        /// Every client uses this practice; the stub service answers 403 when it differs from the
        /// account's own.
        /// </summary>
        public const string practiceId = "1001";
        private readonly TelneRenApiStubServer server;

        public StubAccount secureAccount { get; }
        public StubAccount plainAccount { get; }
        public string url { get { return server.url; } }

        public StubHost()
        {
            var seed = StubSeed.load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stub-seed.json"));
            // First throws when the seed has no account with both options on, or none with both
            // off, and then the host does not start.
            secureAccount = seed.accounts.First(a => a.encryption && a.hashing);
            plainAccount = seed.accounts.First(a => !a.encryption && !a.hashing);
            // Port 0 lets the system pick a free port; the probe is stopped at once so that the
            // server can bind to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new TelneRenApiStubServer(new TelneRenApiStubService(seed), port);
            server.start();
        }

        /// <summary>
        /// A client set up as the tester sets it up.
        /// </summary>
        public TelneRenApiWebClient client(StubAccount account = null, string format = "JSON")
        {
            // Without an account, the client uses secureAccount, so its calls are encrypted and
            // hashed.
            account = account ?? secureAccount;
            return new TelneRenApiWebClient(url, account.userId, account.password, account.encryptionKey, practiceId, account.instanceId, format)
            {
                tokenLifespan = 15,
                validateHash = true,
                generateHash = true
            };
        }

        public void Dispose()
        {
            server.stop();
        }
    }
}
