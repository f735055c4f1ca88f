using System;
using System.IO;
using System.Text;

namespace PelneBex.CalleLio.WinTaskScheduler
{
    /// <summary>
    /// The tasks of Windows' Task Scheduler, each kept as a .job file in %windir%\Tasks; a task's
    /// name is its file name.
    /// </summary>
    public class ScheduledWinTasks : IDisposable
    {
        private readonly string _tasksFolder = Path.Combine(Environment.GetEnvironmentVariable("windir") ?? string.Empty, "Tasks");

        public string[] GetWinTaskNames()
        {
            if (!Directory.Exists(_tasksFolder))
                return new string[0];
            string[] files = Directory.GetFiles(_tasksFolder, "*.job");
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            return files;
        }

        public WinTask OpenWinTask(string name)
        {
            return new WinTask(Path.Combine(_tasksFolder, name));
        }

        public void DeleteWinTask(string name)
        {
            File.Delete(Path.Combine(_tasksFolder, name));
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One .job file. The 16-bit value at byte 20 is the offset of the application name: a 16-bit
    /// character count, then that many UTF-16 characters, the last of them a NUL.
    /// </summary>
    public class WinTask : IDisposable
    {
        private readonly string _applicationName;

        public WinTask(string fileName)
        {
            byte[] job = File.ReadAllBytes(fileName);
            int offset = BitConverter.ToUInt16(job, 20);
            int length = BitConverter.ToUInt16(job, offset);
            _applicationName = length == 0 ? string.Empty : Encoding.Unicode.GetString(job, offset + 2, (length - 1) * 2);
        }

        public string ApplicationName
        {
            get { return _applicationName; }
        }

        public void Dispose()
        {
        }
    }
}
