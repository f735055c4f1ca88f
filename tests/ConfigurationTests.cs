using System;
using System.IO;
using PelneBex.Configuration;
using Xunit;

namespace PelneBex.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void SaveKeepsABackupAndLoadReadsTheSavedSettings()
        {
            // The asserts below only hold for the settings and files this call lays down, so every
            // test starts with it.
            ConfigurationData config = TestData.Install();
            Assert.Equal(@"PelneBex\CalleLio", config.DataPath);
            config.MaintenanceStartHour = 23;
            config.NewInstall = false;

            // Save first copies the current settings file to Configuration.bak, which is why the
            // backup below still reads NewInstall True while the loaded settings read False.
            Assert.True(ConfigurationAdapter.Save(config));

            Assert.Contains("<NewInstall>True</NewInstall>", File.ReadAllText(TestData.DataFolder + "Configuration.bak"));
            ConfigurationData loaded = ConfigurationAdapter.Load();
            Assert.Equal(23, loaded.MaintenanceStartHour);
            Assert.False(loaded.NewInstall);
            // ScheduleFileName was never set here, so this checks that an untouched setting comes
            // back unchanged.
            Assert.Equal("Schedule.xml", loaded.ScheduleFileName);
        }

        [Fact]
        public void MissingSettingsTakeTheirDefaults()
        {
            TestData.Install();
            // The file holds only MinimumAntiVirusTools, so every other value asserted below comes
            // from the defaults in the loader.
            File.WriteAllText(TestData.DataFolder + "Configuration.xml",
                "<PelneBex><ConfigurationSettings><Setting><MinimumAntiVirusTools>3</MinimumAntiVirusTools></Setting></ConfigurationSettings></PelneBex>");

            ConfigurationData config = ConfigurationAdapter.Load();

            Assert.Equal(3, config.MinimumAntiVirusTools);
            Assert.Equal(1, config.MaximumAntiVirusTools);
            Assert.Equal(2, config.MinimumAntiSpywareTools);
            Assert.Equal(99, config.MaximumAntiSpywareTools);
            Assert.Equal("CalleLio.Updater.exe", config.AutoUpdaterProgramName);
            Assert.EndsWith(@"StandardProfile\EnableFirewall", config.WinXPFirewallRegKey);
            // An absent string setting loads as an empty string, not null.
            Assert.Equal(string.Empty, config.UserName);
        }

        [Fact]
        public void SupportedToolsAreMarkedInstalledFromTheRegistryAndDisk()
        {
            ConfigurationData config = TestData.Install();
            TestData.InstallTool("SpywareSweeper", "/tmp/callelio/sweep", "sweep.exe");
            // With SpywareSweeper installed and SpywareGuard removed, only the first of the two
            // supported tools may come back installed and selected.
            TestData.RemoveTool("SpywareGuard");

            ToolCollection tools = Tools.FetchSupportedTools(ToolCategory.AntiSpyware, config);

            Assert.Equal(2, tools.Count);
            Assert.True(tools[0].IsInstalled && tools[0].IsSelected);
            // A backslash is appended to the installed directory even when the path uses forward
            // slashes: "/tmp/callelio/sweep" becomes "/tmp/callelio/sweep\".
            Assert.Equal(@"/tmp/callelio/sweep\", tools[0].ActiveScanExe.InstalledDirectory);
            Assert.False(tools[1].IsInstalled || tools[1].IsSelected);
            Assert.Equal(new DateTime(2026, 1, 1), Tools.GetSupportedToolsRevisionDate(config));
        }

        [Fact]
        public void ResidentToolsStartStopAndReportRunning()
        {
            ConfigurationData config = TestData.Install();
            TestData.InstallTool("ExampleAV", "/tmp/callelio/exav", "exav.exe");
            // /bin/sleep stands in for the resident exe so that the started process stays alive
            // long enough to be seen running.
            File.Copy("/bin/sleep", "/tmp/callelio/exav/exavmon.exe", true);
            // The test refreshes the installed tools before fetching residents, and then expects
            // exactly one resident.
            Tools.FindInstalledTools(config);

            ResidentBase[] residents = Tools.FetchResidentTools(config);

            ResidentExecutable resident = Assert.IsType<ResidentExecutable>(Assert.Single(residents));
            resident.Arguments = "60";
            Assert.True(resident.Start());
            // The 300 ms pauses give the process time to start, or to exit after Stop, before
            // IsRunning is checked.
            System.Threading.Thread.Sleep(300);
            Assert.True(resident.IsRunning());
            Assert.True(resident.Stop());
            System.Threading.Thread.Sleep(300);
            Assert.False(resident.IsRunning());
        }
    }
}
