/*
 * Runs the installer custom action against a local HTTP server process, VendorServer.dll, reached
 * as the default web proxy, and checks the TRIAL property it records and the request it sends; it
 * also checks FingerPrint's format and that it is stable. The server answers every trial request
 * with "No" and prints each request as method, URL and body. The tests expect TRIAL "0" when the
 * server refuses and "2" when nothing answers.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CheckButton;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace CheckButton.Tests
{
    public class CustomActionsTests
    {
        /// <summary>
        /// Binding port 0 lets the OS choose a free port; the listener is stopped so the server
        /// process can bind the same port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TrialServerRefusesAndTheActionRecordsTrialZero()
        {
            int port = FreePort();
            var lines = new BlockingCollection<string>();
            // UseShellExecute must be false for standard output to be redirected.
            var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "VendorServer.dll")}\" {port}")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
            });
            // A null line marks the end of the stream and is not queued.
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
            server.BeginOutputReadLine();
            try
            {
                string line;
                // Waits, up to 30 seconds per line, for the server's startup line before the
                // action sends anything.
                while (lines.TryTake(out line, 30000) && !line.Contains("Now listening")) { }
                // Every WebRequest goes through this proxy, so the request to the trial host
                // reaches the local server, which prints the full URL.
                WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{port}");
                var session = new Session();

                ActionResult result = CustomActions.CustomAction1(session);

                Assert.Equal(ActionResult.Success, result);
                Assert.Equal("0", session["TRIAL"]);
                // The expected body is the fingerprint, the fixed zero groups, "@$", then today's
                // short date.
                string body = "message=" + FingerPrint.Value() + "0000-0000-0000-0000-0000@$" + DateTime.Now.ToShortDateString();
                while (lines.TryTake(out line, 10000) && !line.StartsWith("POST ")) { }
                Assert.Equal("POST http://www.trial-server.example/software/pr1.php " + body, line);
            }
            finally
            {
                // Kill runs in the finally block so the server process does not outlive a failed
                // assertion.
                server.Kill();
            }
        }

        [Fact]
        public void FingerPrintIsTheSameUpperCaseHexInGroupsOfFourOnEveryCall()
        {
            // The pattern needs at least two groups; an MD5 hash gives 32 hex digits, which is
            // eight groups.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4})+$", FingerPrint.Value());
            Assert.Equal(FingerPrint.Value(), FingerPrint.Value());
        }

        [Fact]
        public void WithNothingListeningTheActionRecordsTrialTwo()
        {
            // The proxy points at a freed port where nothing listens, so the connection fails.
            WebRequest.DefaultWebProxy = new WebProxy($"http://127.0.0.1:{FreePort()}");
            var session = new Session();

            Assert.Equal(ActionResult.Success, CustomActions.CustomAction1(session));
            Assert.Equal("2", session["TRIAL"]);
        }
    }
}
