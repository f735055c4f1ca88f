using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using PelneBex.Configuration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelneBex.Tests
{
    /// <summary>
    /// Lays the shipped data files into Mono's data folder and puts tools where the registry says.
    /// </summary>
    static class TestData
    {
        public const string DataFolder = "/usr/share/PelneBex/CalleLio/";
        public const string InstallFolder = "/PelneBex/CalleLio/";

        public static string RepoRoot
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(TestData).Assembly.Location);
                while (!File.Exists(Path.Combine(dir, "PelneBex.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>A web proxy where nothing listens, so that no test waits on a name look-up.</summary>
        public static void NoServer()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("127.0.0.1", port);
        }

        public static ConfigurationData Install()
        {
            NoServer();
            foreach (string folder in new[] { DataFolder, InstallFolder })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            Directory.CreateDirectory(DataFolder + "Logs");
            Directory.CreateDirectory(DataFolder + "ThirdPartyToInstall");
            foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot, "data")))
                File.Copy(file, DataFolder + Path.GetFileName(file));
            Directory.CreateDirectory(InstallFolder + "Automation");
            return ConfigurationAdapter.Load();
        }

        /// <summary>Puts an exe file into folder and points the tool's registry value at it.</summary>
        public static void InstallTool(string registryKey, string folder, params string[] exeNames)
        {
            Directory.CreateDirectory(folder);
            foreach (string exe in exeNames)
                File.WriteAllText(Path.Combine(folder, exe), string.Empty);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\" + registryKey))
            {
                key.SetValue("InstallDir", folder);
                key.Flush();
            }
        }

        public static void RemoveTool(string registryKey)
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\" + registryKey, false);
            Registry.LocalMachine.Flush();
        }

        /// <summary>A copy of sleep under another name, so a test can find and kill it by name.</summary>
        public static Process StartSleeper(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            if (!File.Exists(path))
                File.Copy("/bin/sleep", path);
            return Process.Start(path, "60");
        }

        public static int RunMono(string exe, string arguments, string eventLogFolder = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(RepoRoot, exe) + "\" " + arguments);
            info.UseShellExecute = false;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (eventLogFolder != null)
                info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLogFolder;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>A private field of a form, such as one of its controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Clicks the button of a form, found by its text, such as a message box's "No".</summary>
        public static void Click(Form form, string text)
        {
            foreach (Control control in form.Controls)
                if (control is Button && control.Text.Replace("&", string.Empty) == text)
                    ((Button)control).PerformClick();
        }

        /// <summary>Acts on the first open form of type T once it shows, e.g. to close a dialog.</summary>
        public static void WhenShown<T>(Action<T> act, string title = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is T && form.Visible && (title == null || form.Text == title))
                    {
                        timer.Stop();
                        timer.Dispose();
                        act((T)form);
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
