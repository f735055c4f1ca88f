using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using PelneBex.CalleLio.ConfigurationWizard;
using PelneBex.Configuration;
using PelneBex.Core;
using PelneBex.PelneBexException;
using Xunit;

namespace PelneBex.Tests
{
    /// <summary>The stand-in server of stubs/services, used as this process's web proxy.</summary>
    sealed class StandIn : IDisposable
    {
        public const string Folder = "/tmp/callelio/services/";
        private readonly Process _server;

        public StandIn(string revision = "2026-06-01", string proxyUser = null)
        {
            // A fresh folder means Reports sees only what this server received.
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder + "files");
            Directory.CreateDirectory(Folder + "reports");
            // The shipped list gets the given revision and a changed first firewall name, so a
            // test can tell when this list replaced the installed one.
            File.WriteAllText(Folder + "SupportedTools.xml", File.ReadAllText(Path.Combine(TestData.RepoRoot, "data/SupportedTools.xml"))
                .Replace("2026-01-01", revision).Replace("Example Firewall<", "Example Firewall Plus<"));
            string arguments = string.Format("\"{0}\" --files {1}files --tools {1}SupportedTools.xml --reports {1}reports", Path.Combine(TestData.RepoRoot, "stubs/services/services.py"), Folder);
            if (proxyUser != null)
                arguments += " --proxy-user " + proxyUser;
            _server = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // The server's first output line has the port as its second word. Reading it waits
            // until the server has printed it.
            Port = int.Parse(_server.StandardOutput.ReadLine().Split(' ')[1]);
            // Requests using the default proxy all go to this server, so the download host names
            // are never looked up.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Port);
        }

        public int Port { get; }

        public string[] Reports
        {
            get { return Directory.GetFiles(Folder + "reports").Select(File.ReadAllText).ToArray(); }
        }

        public void Serve(string name, int size)
        {
            // Zero-filled; only the length is checked.
            File.WriteAllBytes(Folder + "files/" + name, new byte[size]);
        }

        public void Dispose()
        {
            // Waiting for the exit ends the server before the next test starts its own.
            _server.Kill();
            _server.WaitForExit();
        }
    }

    public class ServicesTests
    {
        static WizardControl Wizard(MainForm form)
        {
            return TestData.Field<WizardControl>(form, "ctlWizard");
        }

        static void Next(MainForm form)
        {
            // Calls the Next button handler directly, without a click.
            Wizard(form).OnButtonNext(form, EventArgs.Empty);
        }

        [Fact]
        public void ErrorReportsReachTheServiceOrReportFailure()
        {
            using (StandIn server = new StandIn())
            {
                Assert.True(ErrorReporter.SendReport("disk scan failed", "alice"));
                TestData.WhenShown<ErrorReportForm>(form => form.DialogResult = DialogResult.OK);
                Assert.True(ErrorReporter.QuerySendReport("CalleLio", "download failed", "bob", "PelneBex", null));

                // Directory.GetFiles gives no set order, so the reports are sorted before
                // comparing.
                Assert.Equal(new[] { "user: alice\ndisk scan failed", "user: bob\ndownload failed" }, server.Reports.OrderBy(r => r));
            }
            // With the server gone the proxy points at a closed port, so sending fails at once and
            // returns false.
            TestData.NoServer();
            Assert.False(ErrorReporter.SendReport("disk scan failed", "alice"));
        }

        [Fact]
        public void ActivationIsRefusedAndANewerToolsListReplacesTheOldOne()
        {
            ConfigurationData config = TestData.Install();
            using (new StandIn("2026-06-01"))
            using (MainForm form = new MainForm())
            {
                form.Show();
                Next(form);
                string message = null;
                // Set up before the click, because the result box is modal. PerformClick returns
                // only after the timer has pressed OK.
                TestData.WhenShown<Form>(box => { message = TestData.Field<string>(box, "msgbox_text"); TestData.Click(box, "OK"); }, "Activation Result");
                TestData.Field<TextBox>(form, "txtUserName").Text = "alice";
                TestData.Field<TextBox>(form, "txtPassword").Text = "secret";
                TestData.Field<TextBox>(form, "txtFriendlyComputerName").Text = "Alice's PC";
                TestData.Field<Button>(form, "btnActivate").PerformClick();

                Assert.Equal("The username/password combination is invalid.", message);
                Assert.Equal("Activation failed.", TestData.Field<Control>(form, "statusActivate").Text);
                Assert.Equal(WizardControl.Status.Disabled, Wizard(form).EnableNextButton);
                // Even a refused activation takes the newer tools list. The old one is kept as
                // SupportedTools.bak.
                Assert.Equal(new DateTime(2026, 6, 1), Tools.GetSupportedToolsRevisionDate(config));
                Assert.Contains("revision=\"2026-01-01\"", File.ReadAllText(config.GetFullDataPath() + "SupportedTools.bak"));
                Assert.Equal("Example Firewall Plus", TestData.Field<ToolCollection>(form, "_supportedFirewallTools")[0].ToolName);
            }
            // A list with an older revision must leave the newer installed list in place.
            using (new StandIn("2025-01-01"))
            using (MainForm form = new MainForm())
            {
                form.Show();
                Next(form);
                TestData.WhenShown<Form>(box => TestData.Click(box, "OK"), "Activation Result");
                TestData.Field<TextBox>(form, "txtUserName").Text = "alice";
                TestData.Field<TextBox>(form, "txtPassword").Text = "secret";
                TestData.Field<TextBox>(form, "txtFriendlyComputerName").Text = "Alice's PC";
                TestData.Field<Button>(form, "btnActivate").PerformClick();

                Assert.Equal(new DateTime(2026, 6, 1), Tools.GetSupportedToolsRevisionDate(config));
            }
        }

        /// <summary>
        /// Behind the licence check: the chosen tools are set as the Firewall page leaves them, and
        /// the wizard goes on to Downloads.
        /// </summary>
        static MainForm OpenDownloads(params Tool[] chosen)
        {
            MainForm form = new MainForm();
            form.Show();
            ToolCollection tools = new ToolCollection();
            foreach (Tool tool in chosen)
                tools.Add(tool);
            typeof(MainForm).GetField("_chosenTools", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, tools);
            // Arriving at Confirm Downloads by Back keeps the chosen tools as they are.
            Wizard(form).OnButtonBack(form, EventArgs.Empty);
            Wizard(form).SelectedIndex = 6;
            Next(form);
            return form;
        }

        static Tool Setup(string name, string file)
        {
            // The host is seen only by the proxy server, which answers from the files Serve wrote.
            return new Tool { ToolName = name, SetupFileName = file, DownloadLink = "http://downloads.callelio.example/" + file, Category = ToolCategory.AntiSpyware };
        }

        [Fact]
        public void ChosenSetupsDownloadSkipWhatIsThereAndReportWhatIsMissing()
        {
            ConfigurationData config = TestData.Install();
            using (StandIn server = new StandIn())
            {
                server.Serve("guardsetup.exe", 300000);
                server.Serve("exfwsetup.exe", 20000);
                // Already present at the served size. The unchanged write time shows it is
                // skipped, not fetched again.
                File.WriteAllBytes(config.GetFullThirdPartyToInstallPath() + "exfwsetup.exe", new byte[20000]);
                DateTime before = File.GetLastWriteTime(config.GetFullThirdPartyToInstallPath() + "exfwsetup.exe");
                string notFound = null;
                // Missing has no served file, so a failure box is expected. The error report
                // offered after it is cancelled, which is why no report arrives.
                TestData.WhenShown<Form>(box => { notFound = box.Text; TestData.Click(box, "OK"); }, "Download Failed");
                TestData.WhenShown<ErrorReportForm>(report => report.DialogResult = DialogResult.Cancel);

                using (MainForm form = OpenDownloads(Setup("Guard", "guardsetup.exe"), Setup("Firewall", "exfwsetup.exe"), Setup("Missing", "missing.exe")))
                {
                    Assert.Equal(300000, new FileInfo(config.GetFullThirdPartyToInstallPath() + "guardsetup.exe").Length);
                    Assert.Equal(before, File.GetLastWriteTime(config.GetFullThirdPartyToInstallPath() + "exfwsetup.exe"));
                    Assert.Equal("Download Failed", notFound);
                    // All three tools count toward the total: fetched, skipped and missing.
                    Assert.Equal(3, TestData.Field<ProgressBar>(form, "progressTotal").Value);
                    // The bar's maximum follows the size of the file fetched, 300000 bytes.
                    Assert.Equal(300000, TestData.Field<ProgressBar>(form, "progressCurrentTool").Maximum);
                    Assert.Equal("Download Processing Complete.", TestData.Field<Label>(form, "lblTotalProgress").Text);
                    Assert.Empty(server.Reports);

                    ProgressBar current = TestData.Field<ProgressBar>(form, "progressCurrentTool");
                    current.Maximum = 100;
                    // The maximum was set to 100, so showing 8192 needs the handler to take 20000
                    // from the event first.
                    typeof(MainForm).GetMethod("Downloader_ProgressChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, new DownloadProgressEventArgs(8192, 20000) });
                    Assert.Equal(8192, current.Value);
                }
            }
        }

        [Fact]
        public void AProxyThatWantsCredentialsIsAskedForThemAndUsed()
        {
            ConfigurationData config = TestData.Install();
            using (StandIn server = new StandIn(proxyUser: "proxy:pass"))
            {
                server.Serve("guardsetup.exe", 5000);
                int asked = 0;
                Action<ProxySettingsForm> answer = proxy =>
                {
                    asked++;
                    proxy.Address = "127.0.0.1";
                    proxy.Port = server.Port.ToString();
                    proxy.UserName = "proxy";
                    proxy.Password = "pass";
                    proxy.DialogResult = DialogResult.OK;
                };
                // Cancelled, the tool is given up; asked again, it would be answered.
                TestData.WhenShown<ProxySettingsForm>(proxy => { asked++; proxy.DialogResult = DialogResult.Cancel; TestData.WhenShown(answer); });

                // The first run is cancelled, so nothing is fetched. The dialog is asked for only
                // once; the answering handler waits for a second dialog that this run never shows.
                using (OpenDownloads(Setup("Guard", "guardsetup.exe")))
                    Assert.False(File.Exists(config.GetFullThirdPartyToInstallPath() + "guardsetup.exe"));
                Assert.Equal(1, asked);

                // The second run gets the answering handler, so the file comes through the proxy
                // with credentials.
                using (OpenDownloads(Setup("Guard", "guardsetup.exe")))
                    Assert.Equal(5000, new FileInfo(config.GetFullThirdPartyToInstallPath() + "guardsetup.exe").Length);
            }
        }

        [Fact]
        public void DownloaderSignalsAProxyWantingCredentialsAndStopsWhenCancelled()
        {
            Directory.CreateDirectory("/tmp/callelio");
            using (StandIn server = new StandIn(proxyUser: "proxy:pass"))
            {
                server.Serve("big.exe", 400000);
                HttpDownloader refused = new HttpDownloader("http://downloads.callelio.example/big.exe", "/tmp/callelio/big.exe");
                // Without credentials the proxy refuses, which the downloader reports as
                // ProxyRequiredWebException.
                Assert.Throws<ProxyRequiredWebException>(() => refused.Download());

                WebProxy proxy = new WebProxy("127.0.0.1", server.Port) { Credentials = new NetworkCredential("proxy", "pass") };
                HttpDownloader downloader = new HttpDownloader("http://downloads.callelio.example/big.exe", "/tmp/callelio/big.exe", proxy);
                int events = 0;
                // Cancels on the first event that carries bytes. The download must then stop after
                // two events and leave no partial file.
                downloader.ProgressChanged += (sender, e) => { events++; if (e.BytesProgress > 0) sender.Cancel(); };
                downloader.Download();

                Assert.Equal(2, events);
                Assert.False(File.Exists("/tmp/callelio/big.exe"));
            }
        }
    }
}
