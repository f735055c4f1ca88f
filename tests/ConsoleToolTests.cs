using System.IO;
using System.Xml;
using Xunit;

namespace PelneBex.Tests
{
    public class ConsoleToolTests
    {
        [Fact]
        public void UpdateInstalledToolsListsToolsOnDiskAndBuildsTheSchedule()
        {
            TestData.Install();
            // exavmon.exe is registered as ExampleAV's resident exe and must appear under
            // ResidentExes.
            TestData.InstallTool("ExampleAV", "/tmp/callelio/exav", "exav.exe", "exavmon.exe");
            // With no anti-spyware tool on disk, the AntiSpyware section must have no
            // ActiveScanExe.
            TestData.RemoveTool("SpywareSweeper");
            // An empty av.exe in Automation is enough to produce the single scheduled event
            // asserted below.
            File.WriteAllText(TestData.InstallFolder + @"Automation/av.exe", string.Empty);

            Assert.Equal(0, TestData.RunMono("PelneBex.CalleLio.UpdateInstalledTools/bin/Debug/net48/PelneBex.CalleLio.UpdateInstalledTools.exe", string.Empty));

            XmlDocument installed = new XmlDocument();
            installed.Load(TestData.DataFolder + "InstalledTools.xml");
            Assert.Equal(@"/tmp/callelio/exav\", installed.SelectSingleNode("//AntiVirus/ActiveScanExe/InstalledDirectory").InnerText);
            Assert.Equal("exavmon.exe", installed.SelectSingleNode("//AntiVirus/ResidentExes/ResidentExe/Name").InnerText);
            Assert.Null(installed.SelectSingleNode("//AntiSpyware/ActiveScanExe"));

            XmlDocument schedule = new XmlDocument();
            schedule.Load(TestData.DataFolder + "Schedule.xml");
            XmlNodeList events = schedule.SelectNodes("//Event");
            Assert.Equal(1, events.Count);
            // ProcessPath is written relative to the data root and uses backslashes, whatever the
            // platform.
            Assert.Equal(@"\PelneBex\CalleLio\Automation\", events[0]["ProcessPath"].InnerText);
            Assert.Equal("2", events[0]["ExecuteHour"].InnerText);
        }

        [Fact]
        public void HaltForUninstallKillsTheNamedProcesses()
        {
            using (var sleeper = TestData.StartSleeper("halttest"))
            {
                Assert.Equal(0, TestData.RunMono("PelneBex.HaltForUninstall/bin/Debug/net48/PelneBex.HaltForUninstall.exe", "halttest"));
                // The 5000 ms bound makes a process that was not killed fail the test instead of
                // hanging it.
                Assert.True(sleeper.WaitForExit(5000));
            }
            // An empty argument kills nothing, yet the exit code is still 0.
            Assert.Equal(0, TestData.RunMono("PelneBex.HaltForUninstall/bin/Debug/net48/PelneBex.HaltForUninstall.exe", string.Empty));
        }
    }
}
