using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Microsoft.Win32;
using PelneBex.CalleLio.ConfigurationWizard;
using PelneBex.Configuration;
using PelneBex.WinForms.Controls;
using Xunit;

namespace PelneBex.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// Wizard page indexes as read from SelectedIndex; there is no constant for index 7, and
        /// the tests reach Finished by setting SelectedIndex directly.
        /// </summary>
        const int MaintenanceStartTime = 2, AntiVirus = 3, AntiSpyware = 4, Firewall = 5, ConfirmDownloads = 6, Finished = 8;

        /// <summary>One anti-virus and one anti-spyware tool installed; the rest can be downloaded.</summary>
        static ConfigurationData InstallWithTools()
        {
            ConfigurationData config = TestData.Install();
            TestData.InstallTool("ExampleAV", "/tmp/callelio/exav", "exav.exe");
            TestData.InstallTool("SpywareSweeper", "/tmp/callelio/sweep", "sweep.exe");
            foreach (string key in new[] { "VirusShield", "SpywareGuard", "ExampleFirewall" })
                TestData.RemoveTool(key);
            // The schedule test expects av.exe as a ProcessName. This test never reads the file's
            // contents, so it is left empty.
            File.WriteAllText(TestData.InstallFolder + "Automation/av.exe", string.Empty);
            return config;
        }

        static WizardControl Wizard(MainForm form)
        {
            return TestData.Field<WizardControl>(form, "ctlWizard");
        }

        static void ClickFooter(MainForm form, string text)
        {
            // Mnemonic ampersands and the arrow and space decoration are stripped, so callers pass
            // plain words such as "Next". Every button that matches is clicked.
            foreach (Control control in Wizard(form).FooterPanel.Controls)
                if (control.Text.Replace("&", string.Empty).Trim('<', '>', ' ') == text)
                    ((Button)control).PerformClick();
        }

        static void Check(MainForm form, string grid, int row)
        {
            DataGridView tools = TestData.Field<DataGridView>(TestData.Field<ToolSelectionGrid>(form, grid), "grdTools");
            // OnCellClick is protected, so it is called by reflection. This runs the grid's own
            // click handling on column 0 of the row, as a user click would.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tools, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        static void Activate(MainForm form, string userName, string password, string computerName)
        {
            TestData.Field<TextBox>(form, "txtUserName").Text = userName;
            TestData.Field<TextBox>(form, "txtPassword").Text = password;
            TestData.Field<TextBox>(form, "txtFriendlyComputerName").Text = computerName;
            TestData.Field<Button>(form, "btnActivate").PerformClick();
        }

        /// <summary>
        /// Activation is refused (no licence server answers), which still fills the tool grids;
        /// the test then begins behind the licence check, where a passed activation leaves Next
        /// enabled, and goes on to the page after Register.
        /// </summary>
        static MainForm OpenPastRegister()
        {
            MainForm form = new MainForm();
            form.Show();
            ClickFooter(form, "Next");
            Activate(form, "alice", "secret", "Alice's PC");
            // Activation was refused, so Next stays disabled unless it is forced on here.
            Wizard(form).EnableNextButton = WizardControl.Status.Enabled;
            ClickFooter(form, "Next");
            return form;
        }

        static void Script(string path, string marker)
        {
            // The script writes its arguments into the marker file, so a test can check both that
            // it ran and how it was called. Without chmod, Process.Start could not execute it.
            File.WriteAllText(path, "#!/bin/sh\necho \"$@\" > " + marker + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
        }

        [Fact]
        public void StartingAfterInstallBuildsTheScheduleAndLogsTheServiceStart()
        {
            ConfigurationData config = InstallWithTools();
            Tools.FindInstalledTools(config);
            // Removing the NewInstall element means the configuration no longer marks a new
            // install before the wizard executable runs.
            File.WriteAllText(config.GetFullDataPath() + "Configuration.xml", File.ReadAllText(config.GetFullDataPath() + "Configuration.xml").Replace("<NewInstall>True</NewInstall>", string.Empty));
            string events = "/tmp/callelio/wizard-events";
            if (Directory.Exists(events))
                Directory.Delete(events, true);

            // Exit code 0 is expected even though the service start fails; that failure only shows
            // up in the event log written under the events folder.
            Assert.Equal(0, TestData.RunMono("PelneBex.CalleLio.ConfigurationWizard/bin/Debug/net48/PelneBex.CalleLio.ConfigurationWizard.exe", string.Empty, events));

            Assert.Contains("<ProcessName>av.exe</ProcessName>", File.ReadAllText(config.GetFullScheduleFileName()));
            Assert.Contains(Directory.GetFiles(events + "/PelneBex"), file => File.ReadAllText(file).Contains("CalleLio failed to start!"));
        }

        [Fact]
        public void TheWizardOpensOnWelcomeAndActivateWantsEveryField()
        {
            InstallWithTools();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(0, Wizard(form).SelectedIndex);
                Assert.Equal("Welcome to CalleLio", Wizard(form).Title);
                ClickFooter(form, "Next");
                Assert.Equal("Register and Activate CalleLio", Wizard(form).Title);
                Assert.Equal(WizardControl.Status.Disabled, Wizard(form).EnableNextButton);

                var warnings = new System.Collections.Generic.List<string>();
                string[] titles = { "Please provide your CalleLio username.", "Please provide your CalleLio password.", "Please provide a descriptive name for this computer." };
                // Each entry leaves exactly one field missing. The third uses a single space, so a
                // whitespace-only computer name must count as empty.
                string[][] entries = { new[] { "", "secret", "PC" }, new[] { "alice", "", "PC" }, new[] { "alice", "secret", " " } };
                for (int i = 0; i < entries.Length; i++)
                {
                    // The handler is registered before Activate because the warning box is modal
                    // and would block the click.
                    TestData.WhenShown<Form>(box => { warnings.Add(box.Text); TestData.Click(box, "OK"); }, titles[i]);
                    Activate(form, entries[i][0], entries[i][1], entries[i][2]);
                }

                Assert.Equal(titles, warnings);
            }
        }

        [Fact]
        public void PastRegisterTheChoicesAreSavedConfirmedAndFinished()
        {
            ConfigurationData config = InstallWithTools();
            Script(TestData.InstallFolder + "Automation/CalleLio.AutoInstaller.exe", "/tmp/callelio/autoinstaller-ran");
            File.Delete("/tmp/callelio/autoinstaller-ran");
            MainForm form = OpenPastRegister();
            WizardControl wizard = Wizard(form);
            TestData.Field<SelectHourMinControl>(form, "ctlTime").Hour = 22;
            TestData.Field<SelectHourMinControl>(form, "ctlTime").Minute = 30;

            ClickFooter(form, "Next");
            Assert.Equal(AntiVirus, wizard.SelectedIndex);
            // Leaving the maintenance page saves the hour to the configuration and writes it to
            // the schedule file.
            Assert.Equal(22, ConfigurationAdapter.Load().MaintenanceStartHour);
            Assert.Contains("<ExecuteHour>22</ExecuteHour>", File.ReadAllText(config.GetFullScheduleFileName()));
            Assert.Equal(WizardControl.Status.Enabled, wizard.EnableNextButton);

            ClickFooter(form, "Next");
            Assert.Equal(WizardControl.Status.Disabled, wizard.EnableNextButton);
            Check(form, "grdAntiSpyware", 1);
            Assert.Equal(WizardControl.Status.Enabled, wizard.EnableNextButton);

            ClickFooter(form, "Next");
            Assert.Equal(Firewall, wizard.SelectedIndex);
            Assert.Equal(WizardControl.Status.Disabled, wizard.EnableNextButton);
            Check(form, "grdFirewall", 0);

            ClickFooter(form, "Next");
            Assert.Equal(ConfirmDownloads, wizard.SelectedIndex);
            // Only tools that are not installed are listed, one per line, each followed by its
            // category.
            Assert.Equal("Example Spyware Guard (Anti-Spyware)\nExample Firewall (Firewall)\n", TestData.Field<TextBox>(form, "txtConfirmDownloads").Text);

            // With a setup file present, Spyware Guard counts as downloaded. The firewall has no
            // file, so it is reported as failed; both lines begin with a space.
            File.WriteAllText(config.GetFullThirdPartyToInstallPath() + "guardsetup.exe", "setup");
            wizard.SelectedIndex = Finished;
            Assert.Equal(" Example Spyware Guard (Anti-Spyware)\n", TestData.Field<TextBox>(form, "txtReadyToInstall").Text);
            Assert.Equal(" Example Firewall (Firewall)\n", TestData.Field<TextBox>(form, "txtDownloadFailed").Text);

            ClickFooter(form, "Finish");
            // Finish starts the installer without waiting for it, so the marker needs a moment to
            // appear.
            System.Threading.Thread.Sleep(500);
            Assert.True(File.Exists("/tmp/callelio/autoinstaller-ran"));
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void FinishWithNothingDownloadedRunsTheSetupCompleteProgramSilently()
        {
            InstallWithTools();
            Script(TestData.InstallFolder + "CalleLio.SetupComplete.exe", "/tmp/callelio/setupcomplete-ran");
            File.Delete("/tmp/callelio/setupcomplete-ran");
            MainForm form = OpenPastRegister();
            ClickFooter(form, "Next");
            ClickFooter(form, "Next");
            Check(form, "grdAntiSpyware", 1);
            ClickFooter(form, "Next");
            Check(form, "grdFirewall", 0);
            ClickFooter(form, "Next");
            Wizard(form).SelectedIndex = Finished;
            Assert.Equal("None (No files downloaded to install)", TestData.Field<TextBox>(form, "txtReadyToInstall").Text);

            ClickFooter(form, "Finish");
            System.Threading.Thread.Sleep(500);

            // The script echoes its arguments, so "silent\n" shows the program received the single
            // argument "silent".
            Assert.Equal("silent\n", File.ReadAllText("/tmp/callelio/setupcomplete-ran"));
        }

        [Fact]
        public void ToolPagesEnableNextWithinTheirLimits()
        {
            InstallWithTools();
            using (MainForm form = OpenPastRegister())
            {
                WizardControl wizard = Wizard(form);
                ClickFooter(form, "Next");
                ToolCollection antiVirus = TestData.Field<ToolCollection>(form, "_supportedAntiVirusTools");

                Check(form, "grdAntiVirus", 1);
                // After the click on row 1, only that row is selected.
                Assert.Equal(new[] { false, true }, antiVirus.Cast<Tool>().Select(tool => tool.IsSelected));
                Assert.Equal(WizardControl.Status.Enabled, wizard.EnableNextButton);
                // Next follows changes to IsSelected made in code, not only clicks in the grid.
                antiVirus[1].IsSelected = false;
                Assert.Equal(WizardControl.Status.Disabled, wizard.EnableNextButton);
                antiVirus[0].IsSelected = true;

                ClickFooter(form, "Next");
                Check(form, "grdAntiSpyware", 1);
                ClickFooter(form, "Next");
                Check(form, "grdFirewall", 0);
                Assert.Equal(WizardControl.Status.Enabled, wizard.EnableNextButton);
                // Choosing the built-in firewall clears the third-party firewall selection and
                // sets EnableFirewall to 1 in the registry, and Next stays enabled.
                TestData.Field<CheckBox>(form, "chkUseXPFirewall").Checked = true;
                Assert.False(TestData.Field<ToolCollection>(form, "_supportedFirewallTools")[0].IsSelected);
                Assert.Equal(1, Registry.GetValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile", "EnableFirewall", 0));
                Assert.Equal(WizardControl.Status.Enabled, wizard.EnableNextButton);
            }
        }

        [Fact]
        public void CancelWarnsOfWhatIsLeftUndone()
        {
            InstallWithTools();
            MainForm form = OpenPastRegister();
            string shown = null;
            TestData.WhenShown<Form>(box => { shown = box.Text; TestData.Click(box, "No"); }, "CalleLio has not been Activated and Configured.");
            ClickFooter(form, "Cancel");
            Assert.Equal("CalleLio has not been Activated and Configured.", shown);
            Assert.True(form.Visible);

            // The private state is set so each Cancel branch can be reached in turn. When not
            // activated, the not-configured warning appears. When activated with files waiting,
            // the downloaded-tools warning appears. With none waiting, the tool-count warning
            // appears, and answering Yes closes the form.
            typeof(MainForm).GetField("_Activated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, true);
            typeof(MainForm).GetField("_numberOfFilesToInstall", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, 2);
            TestData.WhenShown<Form>(box => { shown = box.Text; TestData.Click(box, "No"); }, "Cancel Without Installing Downloaded Tools?");
            ClickFooter(form, "Cancel");
            Assert.Equal("Cancel Without Installing Downloaded Tools?", shown);

            typeof(MainForm).GetField("_numberOfFilesToInstall", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, 0);
            TestData.WhenShown<Form>(box => { shown = box.Text; TestData.Click(box, "Yes"); }, "Inadequate Number of Supported Third-Party Tools Installed");
            ClickFooter(form, "Cancel");
            Assert.Equal("Inadequate Number of Supported Third-Party Tools Installed", shown);
            Assert.False(form.Visible);
        }

        [Fact]
        public void AboutShowsTheRegisteredUserAndInstallFolder()
        {
            ConfigurationData config = InstallWithTools();
            config.UserName = "alice";
            ConfigurationAdapter.Save(config);
            string text = null;
            using (MainForm form = new MainForm())
            {
                form.Show();
                TestData.WhenShown<AboutBox>(about => { text = string.Join("\n", about.Controls.Cast<Control>().Select(c => c.Text)); about.Close(); });
                ClickFooter(form, "About");
            }

            Assert.Contains("Registered to: alice", text);
            // The install folder is shown as a rooted path with backslashes, not as the test's
            // /tmp folder.
            Assert.Contains(@"Installed in: \PelneBex\CalleLio\", text);
        }
    }
}
