using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using SignLexicon.Host;
using SignLexicon.Utilities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SignLexicon.Tests
{
    /// <summary>
    /// Starts the stand-in server (stubs/server) on this machine, and phones that use it.
    /// </summary>
    internal sealed class StubServer : IDisposable
    {
        /// <summary>
        /// The server the run was given (SIGNLEXICON_ENDPOINTS), else one started for the tests.
        /// </summary>
        private static readonly Lazy<string> SharedEndpoints = new Lazy<string>(() =>
            Environment.GetEnvironmentVariable("SIGNLEXICON_ENDPOINTS") ?? new StubServer(FreePort()).Endpoints);

        private readonly Process _process;

        public StubServer(int port)
        {
            string folder = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "SignLexicon.sln")))
            {
                folder = Path.GetDirectoryName(folder);
            }

            _process = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory stubs/server")
            {
                WorkingDirectory = folder,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Dispose();
            Endpoints = $"http://127.0.0.1:{port}/endpoints.json";

            // Ready once it serves the endpoints document.
            using (var client = new HttpClient())
            {
                for (int tries = 0; tries < 100; tries++)
                {
                    try
                    {
                        client.GetStringAsync(Endpoints).Wait();
                        return;
                    }
                    catch (AggregateException)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
        }

        public string Endpoints { get; }

        public static string Shared => SharedEndpoints.Value;

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A freshly installed app on a phone set to English, reading its endpoints there (an
        /// empty address leaves the setting unset).
        /// </summary>
        public static Phone StartPhone(string endpoints = null)
        {
            Environment.SetEnvironmentVariable("SIGNLEXICON_ENDPOINTS", endpoints == string.Empty ? null : endpoints ?? Shared);
            CultureHelper.CurrentLanguage = "en-US";
            return Phone.Start();
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                _process.Kill();
                _process.WaitForExit();
            }
        }
    }
}
