using System;
using System.IO;
using System.Diagnostics;
using PelneBex.DataLayer;
using PelneBex.CalleLio.WinTaskScheduler;
using PelneBex.PelneBexException;

namespace PelneBex.CalleLio.ScheduleProcessor
{
    /// <summary>
    /// Base for one scheduled row's work; the scheduler reads ProcessingStatus to decide when the
    /// task is queued, started and put back to wait for its next start time.
    /// </summary>
    public abstract class TaskBase : IDisposable
    {
        protected ScheduleDataSet.ScheduleRow _schedRow = null;
        protected ProcessingStatus _processingStatus = ProcessingStatus.Default;

        public TaskBase(ScheduleDataSet.ScheduleRow schedRow)
        {
            _schedRow = schedRow;
        }

        public ScheduleDataSet.ScheduleRow ScheduleRow
        {
            get { return _schedRow; }
        }

        /// <summary>
        /// Expected to be called every time virtual method ProcessScheduledTask()
        /// is called.
        /// </summary>
        public ProcessingStatus ProcessingStatus
        {
            get { return _processingStatus; }
            set { _processingStatus = value; }
        }

        public event TaskEventHandler ProcessingStatusChanged;
        public delegate void TaskEventHandler(TaskBase sender, TaskEventArgs e);

        protected virtual void OnProcessingStatusChanged(TaskEventArgs e)
        {
            if (ProcessingStatusChanged != null)
                ProcessingStatusChanged(this, e);
        }

        /// <summary>
        /// Deletes every Windows task whose application matches ProcessPath + ProcessName, compared
        /// case-insensitively; does nothing unless the row asks for it.
        /// </summary>
        protected virtual void RemoveFromWinTaskScheduler()
        {
            if (_schedRow.RemoveFromWindowsTaskScheduler)
            {
                ScheduledWinTasks tasks = new ScheduledWinTasks();

                // ProcessPath is concatenated directly, so it must end with a path separator for
                // the match to succeed.
                string fullName = _schedRow.ProcessPath + _schedRow.ProcessName;

                WinTask task;
                // Check to see if the scheduled task matches
                foreach (string taskname in tasks.GetWinTaskNames())
                {
                    task = tasks.OpenWinTask(taskname);
                    if (fullName.ToLower() == task.ApplicationName.ToLower())
                    {
                        // The task handle is released before deletion in both branches so no open
                        // handle remains on a deleted task.
                        task.Dispose();
                        tasks.DeleteWinTask(taskname);
                    }
                    else
                    {
                        task.Dispose();
                    }
                }
                tasks.Dispose();
            }
        }

        protected virtual bool DoesErrorLogExist()
        {
            string logName = _schedRow.LogPath + _schedRow.LogName;
            return File.Exists(logName);
        }

        protected virtual void DeleteErrorLog()
        {
            string logName = _schedRow.LogPath + _schedRow.LogName;
            File.Delete(logName);
        }

        /// <summary>
        /// Returns an empty string when the log is absent or unreadable; a read failure is logged
        /// as Information, not thrown.
        /// </summary>
        protected virtual string GetTaskErrorLog()
        {
            string errorLog = string.Empty;
            string logName = _schedRow.LogPath + _schedRow.LogName;

            try
            {
                // If file is found then open it.
                if (File.Exists(logName))
                {
                    using (StreamReader reader = File.OpenText(logName))
                    {
                        errorLog = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                string eventMessage = string.Format("Path: {0}", logName);
                EventLogger.LogEvent(ErrorFormatter.FormatException(ex, eventMessage), EventLogEntryType.Information);
            }
            return errorLog;
        }

        /// <summary>
        /// Implementations are expected to set ProcessingStatus to Completed or TimedOut, or the
        /// task stays Started and never runs again.
        /// </summary>
        public abstract void ProcessScheduledTask();
      

        public void Dispose()
        {
            
        }
      
  		
    }
}
