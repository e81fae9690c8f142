/*
 * Drives the licence entry class the way its host does: each test points the web service client at
 * a loopback port, loads RenlaNor.dll by path, and initialises the class with the licence
 * environment and a callback that stands in for the host's pages. A LicenceServer on that port
 * answers with a refusal, while a free port with nothing listening gives a connection failure.
 * Each test calls validation first, and the later calls (resuming the flow, checking a plugin) are
 * made on the entry it left. The client URL setting is process-wide and each test rewrites it
 * before loading.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DRARINIX.EnSuiteUIUtility;
using RenlaNor;
using Xunit;

namespace Tests.AlriVex
{
    public class LicenseEntryTests
    {
        // The licence environment as CydaLin's SetupLicenseEnv lays it out: the product at 0 to 6,
        // a direct connection at 13 to 19, two plugin entries.
        static string[] Env() => new[] { "Express3D", "1.0", "100", "1A", ".", "Express3D", "Express3D", "", "", "", "", "", "", "1", null, null, null, null, null, "0", "p1", "p2" };

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused loopback port; stopping the listener
        /// releases it, so nothing answers there until a server is started on it.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // The test folder (the test assembly may run from a shadow copy).
        internal static string Folder => Path.GetDirectoryName(new Uri(typeof(LicenseEntryTests).Assembly.CodeBase).LocalPath);

        internal static string ServiceUrl(int port) => "http://localhost:" + port + "/webkeygen/WKG_DBAccess.asmx";

        // Points LorlaLio's WKG_DBAccess client at this machine through its URL setting.
        internal static void PointClientAt(string url)
        {
            // The settings type is found by name and its static Default instance is read by
            // reflection; writing through the indexer changes the in-memory value without saving
            // it.
            Type settings = typeof(DRARINIX.LorlaLio.WKG_DBAccess.WKG_DBAccess).Assembly.GetType("DRARINIX.LorlaLio.Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null))["LorlaLio_WKG_DBAccess_WKG_DBAccess"] = url;
        }

        // As the program joins it: RenlaNor.dll loaded by path, the class found by name.
        // The host records each page shown and, given an answer, writes it as the button pressed.
        static ILicenseEntry Load(List<string[]> pages, string answer = null)
        {
            Assembly assembly = Assembly.LoadFrom(Path.Combine(Folder, "RenlaNor.dll"));
            // The type is resolved by name inside the assembly loaded from the folder and used
            // only through ILicenseEntry.
            var entry = (ILicenseEntry)Activator.CreateInstance(ApplicationDocument.GetTypeFromDocType("RenlaNor.LicenseEntryClass", assembly));
            entry.Initialize2(Env(), pSA =>
            {
                // The array is cloned before the answer goes into its last slot, so the recorded
                // copy keeps the button text the class itself put there.
                pages.Add((string[])pSA.Clone());
                if (answer != null)
                    pSA[pSA.Length - 1] = answer;
            });
            return entry;
        }

        /// <summary>
        /// A page array's first element holds the page's enum number as text, so this builds the
        /// value compared with shown[0].
        /// </summary>
        static string Page(ePAGENAME page) => ((int)page).ToString();

        [Fact]
        public void RefusedByTheServer_ShowsItsMessageOnTheErrorPage()
        {
            int port = FreePort();
            PointClientAt(ServiceUrl(port));
            using (new LicenceServer.LicenceServer("http://localhost:" + port + "/"))
            {
                var pages = new List<string[]>();
                ILicenseEntry entry = Load(pages);
                int regStatus = 0;

                int page = entry.DRARINIXValidateSubscriptionLicense(7, ref regStatus);

                Assert.NotEmpty(entry.DRARINIXGetCPUID());
                // The refusal ends with status -2 and the error page; exactly one page is shown,
                // holding the server's refusal text, and its last element stays Close because no
                // answer was written.
                Assert.Equal(-2, regStatus);
                Assert.Equal((int)ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE, page);
                string[] shown = Assert.Single(pages);
                Assert.Equal(Page(ePAGENAME.ePAGE_USTSP_NOTIFY_ERROR_PAGE), shown[0]);
                Assert.Contains(LicenceServer.LicenceServer.Refusal, shown);
                Assert.Equal("Close", shown[shown.Length - 1]);
            }
        }

        [Fact]
        public void NoServer_ShowsTheConnectionFailurePage_AndNextEndsTheFlow()
        {
            PointClientAt(ServiceUrl(FreePort()));
            var pages = new List<string[]>();
            // The host's answer PauseFlowRoute makes validation return with the connection failure
            // page as its result.
            var entry = (LicenseEntryClass)Load(pages, "PauseFlowRoute");
            int regStatus = 0;

            Assert.Equal((int)ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE, entry.DRARINIXValidateSubscriptionLicense(7, ref regStatus));
            string[] shown = Assert.Single(pages);
            Assert.Equal(Page(ePAGENAME.ePAGE_UTSP_CONNECTION_FAILURE), shown[0]);

            // The host paused the flow, then resumes it with Next on this last page: it closes.
            shown[shown.Length - 1] = "Next";
            int retVal = 0;
            entry.ResumeFlowRoute(shown, ref retVal);
            // Resuming with Next shows no further page: the list still holds only the page
            // recorded during validation.
            Assert.Single(pages);
        }

        [Fact]
        public void PluginStatus_ReportsTheLocalCheck_AndRejectsACodeThatIsNotHex()
        {
            PointClientAt(ServiceUrl(FreePort()));
            var entry = (LicenseEntryClass)Load(new List<string[]>());
            int regStatus = 0;
            entry.DRARINIXValidateSubscriptionLicense(7, ref regStatus);
            string status = null;
            int retVal = 0;

            // With nothing listening, the local check returns 1, sets retVal to -2 and reports "No
            // license found".
            Assert.Equal(1, entry.CheckPluginStatus(new[] { "Plugin", "1.0", "5", "1A", "." }, ref status, ref retVal));
            Assert.Equal(-2, retVal);
            Assert.Equal("No license found", status);
            // The fourth element (1A above) is parsed as hex, so XYZ throws FormatException.
            Assert.Throws<FormatException>(() => entry.CheckPluginStatus(new[] { "Plugin", "1.0", "5", "XYZ", "." }, ref status, ref retVal));
        }
    }
}
