using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using PelneBex.CalleLio.ScheduleProcessor;
using PelneBex.CalleLio.WinTaskScheduler;
using PelneBex.DataLayer;
using Xunit;

namespace PelneBex.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// Ends in a slash because file names are appended to it directly, here and in the task's
        /// messages.
        /// </summary>
        const string TaskFolder = "/tmp/callelio/task/";

        static ScheduleDataSet.ScheduleRow Row(string name, string action)
        {
            // Each row gets its own data set, so no two tests share a table.
            ScheduleDataSet.ScheduleDataTable table = new ScheduleDataSet().Schedule;
            ScheduleDataSet.ScheduleRow row = table.NewScheduleRow();
            row.ProcessPath = TaskFolder;
            row.ProcessName = name;
            row.ProcessAction = action;
            row.LogPath = TaskFolder;
            row.LogName = "error.log";
            table.AddScheduleRow(row);
            return row;
        }

        /// <summary>A program that writes its arguments into the task's error log, then sleeps.</summary>
        static void WriteFailingProgram(int sleepSeconds)
        {
            Directory.CreateDirectory(TaskFolder);
            // File.Delete does nothing when the file is missing. Clearing it keeps an earlier
            // run's log from passing the checks.
            File.Delete(TaskFolder + "error.log");
            // The shell's $* is the options passed, so "--deep" ends up as "failed: --deep" in the
            // log.
            File.WriteAllText(TaskFolder + "failing.sh", "#!/bin/sh\necho \"failed: $*\" > " + TaskFolder + "error.log\nsleep " + sleepSeconds + "\n");
            // A written file is not executable; waiting for chmod makes it runnable before any
            // task starts it.
            Process.Start("chmod", "+x " + TaskFolder + "failing.sh").WaitForExit();
        }

        /// <summary>
        /// Returns every event message raised while act runs, one per line. The log folder is
        /// emptied first, so no earlier entry is counted.
        /// </summary>
        static string EventsOf(Action act)
        {
            string folder = Path.Combine(Path.GetTempPath(), "callelio-task-events");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            try
            {
                act();
                StringBuilder all = new StringBuilder();
                using (EventLog log = new EventLog("PelneBex"))
                    foreach (EventLogEntry entry in log.Entries)
                        all.AppendLine(entry.Message);
                return all.ToString();
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExecuteWithWaitReportsAndDeletesTheErrorLog(bool asLoggedOnUser)
        {
            // No sleep, so the program ends well inside the one-minute wait.
            WriteFailingProgram(0);
            ScheduleDataSet.ScheduleRow row = Row("failing.sh", "Execute");
            row.ProcessOptions = "--deep";
            row.Wait = true;
            row.WaitMinutes = 1;
            row.StartAsLoggedOnUser = asLoggedOnUser;
            ExecutableTask task = new ExecutableTask(row);

            string events = EventsOf(task.ProcessScheduledTask);

            Assert.Equal(ProcessingStatus.Completed, task.ProcessingStatus);
            Assert.Contains("Error during execution of " + TaskFolder + "failing.sh", events);
            Assert.Contains("failed: --deep", events);
            Assert.Contains("Process failing.sh (Execute) at 0:0", events);
            Assert.False(File.Exists(TaskFolder + "error.log"));
        }

        [Fact]
        public void ExecuteWithoutWaitStartsTheProgramAndCompletes()
        {
            WriteFailingProgram(0);
            ExecutableTask task = new ExecutableTask(Row("failing.sh", "Execute"));

            task.ProcessScheduledTask();

            Assert.Equal(ProcessingStatus.Completed, task.ProcessingStatus);
            // Without a wait the task completes before the program has run. Half a second gives
            // the script time to write its log.
            System.Threading.Thread.Sleep(500);
            Assert.True(File.Exists(TaskFolder + "error.log"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AWaitThatRunsOutEndsTimedOut(bool asLoggedOnUser)
        {
            // WaitMinutes is left unset. The 5-second sleep has to outlast the wait that gives,
            // for the status to be TimedOut.
            WriteFailingProgram(5);
            ScheduleDataSet.ScheduleRow row = Row("failing.sh", "Execute");
            row.Wait = true;
            row.StartAsLoggedOnUser = asLoggedOnUser;
            ExecutableTask task = new ExecutableTask(row);

            task.ProcessScheduledTask();

            Assert.Equal(ProcessingStatus.TimedOut, task.ProcessingStatus);
        }

        [Fact]
        public void KillEndsTheRunningProcess()
        {
            Directory.CreateDirectory(TaskFolder);
            // The sleeper runs under the name "killtest", which is the name the Kill row looks
            // for.
            using (Process sleeper = TestData.StartSleeper("killtest"))
            {
                ExecutableTask task = new ExecutableTask(Row("killtest", "Kill"));

                task.ProcessScheduledTask();

                // Bounded at 5 seconds; false if the process still runs.
                Assert.True(sleeper.WaitForExit(5000));
            }
        }

        static void WriteJob(string folder, string name, string application)
        {
            // Only the fields read back are filled: the value 70 at offset 20, then at offset 70
            // the character count with its null, then the UTF-16 text. For "ab" that is 70 + 2 + 6
            // = 78 bytes.
            byte[] text = Encoding.Unicode.GetBytes(application + "\0");
            byte[] job = new byte[70 + 2 + text.Length];
            BitConverter.GetBytes((ushort)70).CopyTo(job, 20);
            BitConverter.GetBytes((ushort)(application.Length + 1)).CopyTo(job, 70);
            text.CopyTo(job, 72);
            File.WriteAllBytes(Path.Combine(folder, name), job);
        }

        [Fact]
        public void OtherActionsOnlyRemoveTheMatchingWindowsTasks()
        {
            string tasks = "/tmp/callelio/windows/Tasks";
            if (Directory.Exists(tasks))
                Directory.Delete(tasks, true);
            Directory.CreateDirectory(tasks);
            // Stored in upper case, so scan.job goes only if the name match ignores case.
            WriteJob(tasks, "scan.job", (TaskFolder + "SCAN.exe").ToUpper());
            WriteJob(tasks, "other.job", TaskFolder + "other.exe");
            // ScheduledWinTasks finds the Tasks folder through windir, so this points it at the
            // folder just filled.
            Environment.SetEnvironmentVariable("windir", "/tmp/callelio/windows");
            try
            {
                // Reading a job back first shows the written layout is understood before removal
                // is tested.
                Assert.Equal(TaskFolder + "other.exe", new ScheduledWinTasks().OpenWinTask("other.job").ApplicationName);
                ScheduleDataSet.ScheduleRow row = Row("scan.exe", "Start");
                row.RemoveFromWindowsTaskScheduler = true;
                ExecutableTask task = new ExecutableTask(row);

                task.ProcessScheduledTask();

                // A Start action does not finish the task; only the matching job is removed.
                Assert.Equal(ProcessingStatus.Default, task.ProcessingStatus);
                Assert.Equal(new[] { "other.job" }, new ScheduledWinTasks().GetWinTaskNames());
            }
            finally
            {
                Environment.SetEnvironmentVariable("windir", null);
            }
        }

        static void Tick(ScheduleProcessor processor, string step, int hour, int minute)
        {
            // Calls a private step with a given hour and minute, so the test sets the clock.
            typeof(ScheduleProcessor).GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(processor, new object[] { hour, minute });
        }

        [Fact]
        public void AFinishedTaskRunsAgainAtItsNextStartTimeOnly()
        {
            TestData.Install();
            ScheduleDataSet.ScheduleRow row = Row("failing.sh", "Execute");
            row.ExecuteHour = 2;
            row.ExecuteMinutes = 5;
            row.Sunday = row.Monday = row.Tuesday = row.Wednesday = row.Thursday = row.Friday = row.Saturday = true;
            // Starts as already finished, as if it ran earlier.
            ExecutableTask task = new ExecutableTask(row) { ProcessingStatus = ProcessingStatus.Completed };
            TaskQueue queue = new TaskQueue();
            queue.Add(task);
            using (ScheduleProcessor processor = new ScheduleProcessor())
            {
                // The processor's own queue is swapped for one the test can look into.
                typeof(ScheduleProcessor).GetField("_TaskQueue", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(processor, queue);

                // In its own start minute a finished task is not reset, so it cannot be queued
                // twice in that minute.
                Tick(processor, "ResetFinishedTasks", 2, 5);
                Tick(processor, "QueueScheduledTasks", 2, 5);
                Assert.Equal(ProcessingStatus.Completed, task.ProcessingStatus);

                // A minute later the reset clears it, and queuing at 2:05 then adds it exactly
                // once.
                Tick(processor, "ResetFinishedTasks", 2, 6);
                Tick(processor, "QueueScheduledTasks", 2, 5);
                Assert.Same(task, Assert.Single(queue.Cast<TaskBase>()));
                Assert.Equal(ProcessingStatus.Queued, task.ProcessingStatus);
            }
        }

        [Fact]
        public void TheProcessorStartsTheTrayProgram()
        {
            TestData.Install();
            File.Delete("/tmp/callelio/tray-ran");
            // A shell script under the tray program's name; the file it touches proves it was
            // started.
            File.WriteAllText(TestData.InstallFolder + "CalleLio.Tray.exe", "#!/bin/sh\ntouch /tmp/callelio/tray-ran\n");
            Process.Start("chmod", "+x " + TestData.InstallFolder + "CalleLio.Tray.exe").WaitForExit();

            using (ScheduleProcessor processor = new ScheduleProcessor())
            {
                processor.Start();
                processor.Pause();
                processor.Stop();
            }

            // Starting is not waited on, so the script gets time to run after the processor stops.
            System.Threading.Thread.Sleep(500);
            Assert.True(File.Exists("/tmp/callelio/tray-ran"));
        }
    }
}
