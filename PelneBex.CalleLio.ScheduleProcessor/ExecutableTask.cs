/*
 * Runs one schedule row that launches or kills a program. An execute action starts ProcessPath
 * plus ProcessName with ProcessOptions, either through ProcessAsUser as the logged-on user or as a
 * plain child process; a kill action ends each running process with a matching name. When the row
 * asks to wait, the call blocks and then marks the task TimedOut or Completed, which the scheduler
 * later resets to Default once the start minute has passed. A log file at the row's log path that
 * exists after a waited run is copied into the event log and deleted.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using PelneBex.DataLayer;

using PelneBex.Core;
using PelneBex.PelneBexException;

namespace PelneBex.CalleLio.ScheduleProcessor
{
   

    public class ExecutableTask : TaskBase
    {
        /// <summary>
        /// Holds the moment a wait ends, now plus WaitHours and WaitMinutes; the clock is compared
        /// with it after the wait to choose TimedOut or Completed.
        /// </summary>
        protected DateTime _waitExpireDateTime;

        /// <summary>
        /// Win32 error codes; not referenced.
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        public ExecutableTask(ScheduleDataSet.ScheduleRow schedRow)
            : base(schedRow)
        {
        }

        public DateTime WaitExpireDateTime
        {
            get { return _waitExpireDateTime; }
            set { _waitExpireDateTime = value; }
        }

        /// <summary>
        /// Builds the Information text written after each run, e.g. "Process tool.exe (Execute) at
        /// 9:5"; the minutes are not zero-padded.
        /// </summary>
        private string GetTaskLogEntry()
        {
            return "Process " +
                   _schedRow.ProcessName +
                   " (" + _schedRow.ProcessAction + ") at " +
                   _schedRow.ExecuteHour + ":" +
                   _schedRow.ExecuteMinutes;
        }


        public override void ProcessScheduledTask()
        {
            // Actions match case-insensitively; any action other than execute or kill runs neither
            // branch but still reaches RemoveFromWinTaskScheduler below.
            switch (_schedRow.ProcessAction.ToLower())
            {
                case "execute":
                #region execute
                {
                    Process process = new Process();
                    try
                    {
                        // Stays 0 when Wait is false; only the waiting branches pass it on.
                        int waitMilliseconds = 0;

                        if (_schedRow.Wait)
                        {
                            _waitExpireDateTime = DateTime.Now;
                            // Example: WaitHours 1 and WaitMinutes 30 at 10:00 give an expiry of
                            // 11:30.
                            _waitExpireDateTime = _waitExpireDateTime.AddHours(_schedRow.WaitHours);
                            _waitExpireDateTime = _waitExpireDateTime.AddMinutes(_schedRow.WaitMinutes);

                            waitMilliseconds = Utility.CalculateMilliseconds(_schedRow.WaitHours, _schedRow.WaitMinutes);
                        }

                        if (_schedRow.StartAsLoggedOnUser)
                        {
                            // Path and name are joined with no separator, so ProcessPath must end
                            // with its own separator; the options follow after one space.
                            StringBuilder builder = new StringBuilder();
                            builder.Append(_schedRow.ProcessPath);
                            builder.Append(_schedRow.ProcessName);
                            builder.Append(" ");
                            builder.Append(_schedRow.ProcessOptions);

                            if (_schedRow.Wait)
                            {
                                ProcessAsUser.Launch(builder.ToString(), waitMilliseconds);

                                // TimedOut only when the call returned after the expiry time; any
                                // earlier return counts as Completed.
                                if (_waitExpireDateTime < DateTime.Now)
                                    ProcessingStatus = ProcessingStatus.TimedOut;
                                else
                                    ProcessingStatus = ProcessingStatus.Completed;

                                // An existing log file after the run is treated as an error
                                // report; it is deleted after logging so the next run does not
                                // report it again.
                                if (DoesErrorLogExist())
                                {
                                    // Success or Failure, always log the command that was executed.
                                    StringBuilder logEntryText = new StringBuilder();

                                    // The version comes from the entry assembly, the running host
                                    // program.
                                    logEntryText.Append("Version: " + Assembly.GetEntryAssembly().GetName().Version.ToString() + Environment.NewLine);
                                    logEntryText.Append("Error during execution of ");
                                    logEntryText.Append(builder);
                                    logEntryText.Append(Environment.NewLine);
                                    logEntryText.Append(GetTaskErrorLog());

                                    EventLogger.LogEvent(logEntryText.ToString(), EventLogEntryType.Error);

                                    DeleteErrorLog();
                                }
                            }
                            else
                            {
                                ProcessAsUser.Launch(builder.ToString());
                                ProcessingStatus = ProcessingStatus.Completed;
                            }


                        }
                        else
                        {
                            process.StartInfo.FileName = _schedRow.ProcessPath + _schedRow.ProcessName;
                            process.StartInfo.Arguments = _schedRow.ProcessOptions;
                            // No error dialog is shown on a failed start; Start throws instead,
                            // and the catch below logs it and leaves ProcessingStatus unchanged.
                            process.StartInfo.ErrorDialog = false;
                            process.Start();

                            if (_schedRow.Wait)
                            {
                                // WaitForExit returns on exit or when the time runs out; the clock
                                // check below, not its return value, decides the status.
                                process.WaitForExit(waitMilliseconds);

                                if (_waitExpireDateTime < DateTime.Now)
                                    ProcessingStatus = ProcessingStatus.TimedOut;
                                else
                                    ProcessingStatus = ProcessingStatus.Completed;

                                if (DoesErrorLogExist())
                                {
                                    // Success or Failure, always log the command that was executed.
                                    StringBuilder logEntryText = new StringBuilder();

                                    logEntryText.Append("Version: " + Assembly.GetEntryAssembly().GetName().Version.ToString() + Environment.NewLine);
                                    logEntryText.Append("Error during execution of ");
                                    // Only the file name is logged here, without the arguments.
                                    logEntryText.Append(process.StartInfo.FileName);
                                    logEntryText.Append(Environment.NewLine);
                                    logEntryText.Append(GetTaskErrorLog());

                                    EventLogger.LogEvent(logEntryText.ToString(), EventLogEntryType.Error);

                                    DeleteErrorLog();
                                }
                            }
                            else
                                ProcessingStatus = ProcessingStatus.Completed;
                        }
                    }
                    catch(Exception exp)
                    {
                        // Exceptions stop here, so the scheduler's loop over the queue goes on
                        // with the next task.
                        EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);
                    }
                    finally
                    {
                        // Runs on every path, including the logged-on-user branch where this
                        // Process object is never started, and always writes the task's
                        // Information entry.
                        process.Close();
                        process.Dispose();
                        EventLogger.LogEvent(GetTaskLogEntry(), EventLogEntryType.Information);
                    }

                    break;
                }
                #endregion
                
                case "kill":
                #region kill
                {
                    // GetProcessesByName wants a bare name, so "C:\Tools\" plus "app.exe" becomes
                    // "app"; any process with that name matches, whatever its path.
                    string processName = System.IO.Path.GetFileNameWithoutExtension(_schedRow.ProcessPath + _schedRow.ProcessName);

                    Process[] processes = System.Diagnostics.Process.GetProcessesByName(processName);
                    
                    // Loop throught the array of processes if any.
                    foreach (Process thisProc in processes)
                    {
                        try
                        {
                            thisProc.Kill();
                            
                            _waitExpireDateTime = DateTime.Now;
                            _waitExpireDateTime = _waitExpireDateTime.AddHours(_schedRow.WaitHours);
                            _waitExpireDateTime = _waitExpireDateTime.AddMinutes(_schedRow.WaitMinutes);

                            // Completed is set only if HasExited already reports true right after
                            // Kill.
                            if (thisProc.HasExited)
                                ProcessingStatus = ProcessingStatus.Completed;

                        }
                        catch (Exception exp)
                        {
                            // A failure on one process is logged and the loop moves on to the
                            // next.
                            EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);
                        }
                        finally
                        {
                            thisProc.Close();
                            thisProc.Dispose();
                            // One Information entry is written for each matched process.
                            EventLogger.LogEvent(GetTaskLogEntry(), EventLogEntryType.Information);
                        }
                    }

                    processes = null;

                    break;
                }
                #endregion
            }

            // Runs after either action, and after an unrecognised one; the base method acts only
            // when the row's RemoveFromWindowsTaskScheduler flag is set.
            RemoveFromWinTaskScheduler();
        } // ProcessScheduledTask
    }
}
