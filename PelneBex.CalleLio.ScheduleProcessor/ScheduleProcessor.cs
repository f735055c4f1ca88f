using System;
using System.Timers;
using System.Diagnostics;
using System.Data;
using System.IO;

using PelneBex.Core;
using PelneBex.PelneBexException;
using PelneBex.Configuration;
using PelneBex.DataLayer;
using PelneBex.CalleLio.WinTaskScheduler;
using Configuration = PelneBex.Configuration;

namespace PelneBex.CalleLio.ScheduleProcessor
{
    /// <summary>
    /// This class implements the scheduler itself.  On
    /// timer intervals it looks at the current time
    /// and determines what tasks on the schedule should
    /// be started & stopped.
    /// </summary>
    public class ScheduleProcessor : IDisposable
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so ticks can overlap if one
        /// runs longer than the interval.
        /// </summary>
        private Timer tmr = new Timer();

        ScheduleDataSet.ScheduleDataTable _scheduleTable = null;
        TaskQueue _TaskQueue = new TaskQueue();
        bool _FetchingSchedule = false;

        ConfigurationData _ConfigurationData;
         
        string _scheduleFileName = String.Empty;
        string _scheduleBackupFileName = String.Empty;
        string _InstalledDirectory;

        public ScheduleProcessor()
        {
			try
            {
                _ConfigurationData = ConfigurationAdapter.Load();
                _scheduleFileName = _ConfigurationData.GetFullScheduleFileName();
                _scheduleBackupFileName = _ConfigurationData.GetFullScheduleBackupFileName();

                _InstalledDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                                      + @"\" +
                                       _ConfigurationData.InstallPath + @"\";

                // Hook up the timer and set the time interval.
                tmr.Elapsed += new ElapsedEventHandler(OnTimer);
                // 30 seconds, so each schedule minute is seen at least once and normally twice.
                tmr.Interval = 30000;
            }
            catch(Exception exp)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);
            }
		}

        #region ScheduleProcessor Event-related
        public event ScheduleProcessorEventHandler TaskStarted;
        public event ScheduleProcessorEventHandler TaskCompleted;
        public delegate void ScheduleProcessorEventHandler(object sender, ScheduleProcessorEventArgs e);

        protected virtual void OnTaskStarted(ScheduleProcessorEventArgs e)
        {
            if (TaskStarted != null)
                TaskStarted(this, e);
        }

        protected virtual void OnTaskCompleted(ScheduleProcessorEventArgs e)
        {
            if (TaskCompleted != null)
                TaskCompleted(this, e);
        }

        #endregion

        #region Event Handlers

        private void OnTimer(object sender, ElapsedEventArgs e)
        {
            try
			{
                KeepTrayExeRunning();

				// Skips the tick while FetchSchedule is filling the queue on another thread.
				if (_FetchingSchedule) return;

                // Get the schedule from file and queue those that should
                // be started.
                System.DateTime now = System.DateTime.Now;
                int hour = now.Hour;
                int min = now.Minute;

                // An empty queue triggers a reload and ends the tick; tasks are only considered
                // from the next tick.
                if (_TaskQueue.Count == 0)
                {
                    // If there's nothing in the queue, this is either
                    // the first time we've been called or the schedule held
                    // no task for this machine.  Call the
                    // FetchSchedule() method to fetch the schedule.
                    FetchSchedule();
                    return;
                }

                // Finished tasks wait again for their next start time.
                ResetFinishedTasks(hour, min);

                // If needed, then queue new tasks from schedule.
                QueueScheduledTasks(hour, min);

                // Find next Wait=true task.
                int nextWaitTask = FindNextWaitTask();

                // Start queued tasks up to and including the next
                // wait task, or all of them if no wait task was found.
                StartNonWaitingQueuedTasks(nextWaitTask);
            }
            catch(Exception exp)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);  
            }
        }

        private void KeepTrayExeRunning()
        {
            // Process names omit the extension; the replace is case-insensitive only because of
            // the ToLower before it.
            string trayName = _ConfigurationData.TrayProgramName.ToLower().Replace(".exe", string.Empty);

            Process[] trayProcesses = Process.GetProcessesByName(trayName);
            if (trayProcesses.Length == 0)
            {
                ResidentExecutable tray = new ResidentExecutable(_ConfigurationData.TrayProgramName,
                                                                 string.Empty,
                                                                _ConfigurationData.GetFullInstallPath());
                tray.Start();
            }

            foreach (Process proc in trayProcesses)
                proc.Dispose();

        }

        /// <summary>
        /// Puts Completed or TimedOut tasks back to waiting once their start minute is over, so
        /// each runs again at its next start time and not twice in the same minute.
        /// </summary>
        private void ResetFinishedTasks(int hour, int min)
        {
            try
            {
                TaskBase schedTask = null;
                for (int i = 0; i < _TaskQueue.Count; i++)
                {
                    schedTask = _TaskQueue[i];

                    bool isFinished = false;

                    if (schedTask.ProcessingStatus == ProcessingStatus.Completed)
                        isFinished = true;
                    if (schedTask.ProcessingStatus == ProcessingStatus.TimedOut)
                        isFinished = true;

                    // It keeps its slot and waits for its next start time; within its start
                    // minute it stays finished, so the minute's second tick does not run it again.
                    if (isFinished == true && !IsStartTime(schedTask.ScheduleRow, hour, min))
                        schedTask.ProcessingStatus = ProcessingStatus.Default;

					schedTask = null;
                }
            }
            catch(Exception exp)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);  
            }
        }

        /// <summary>
        /// Moves waiting tasks to Queued in their start hour and minute on an enabled weekday.
        /// </summary>
        private void QueueScheduledTasks(int hour, int min)
        {
            try
            {
                foreach (TaskBase schedTask in _TaskQueue)
                {
                    if (schedTask.ProcessingStatus == ProcessingStatus.Default &&
                        IsStartTime(schedTask.ScheduleRow, hour, min))
                        schedTask.ProcessingStatus = ProcessingStatus.Queued;
                }
            }
            catch (Exception exp)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);  
            }
        }

        /// <summary>
        /// Returns the index of the first Started or Queued task with Wait set, or -1 if none.
        /// </summary>
        private int FindNextWaitTask()
        {
            // Find the next started or queued item that has some
            // waiting associated with it.

            int nextWaitTask = -1;

            try
            {
                TaskBase schedTask = null;
                for (int i = 0; i < _TaskQueue.Count; i++)
                {
                    schedTask = _TaskQueue[i];
                    if (schedTask.ProcessingStatus == ProcessingStatus.Started ||
                        schedTask.ProcessingStatus == ProcessingStatus.Queued)
                        if (schedTask.ScheduleRow.Wait)
                        {
                            nextWaitTask = i;
                            break;
                        }
                }
                schedTask = null;
            }
            catch (Exception exp)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);  
            }

            return nextWaitTask;
        }

        /// <summary>
        /// Starts Queued tasks in order up to and including the first waiting task; later ones wait
        /// for a following tick.
        /// </summary>
        private void StartNonWaitingQueuedTasks(int nextWaitTask)
        {
            try
            {
                TaskBase schedTask = null;
                for (int i = 0; i < _TaskQueue.Count; i++)
                {
                    schedTask = _TaskQueue[i];
                    if (schedTask.ProcessingStatus == ProcessingStatus.Queued)
                        if (i <= nextWaitTask || nextWaitTask == -1)
                        {
                            schedTask.ProcessingStatus = ProcessingStatus.Started;
                            // Runs synchronously on the timer thread, so a waiting task or a
                            // one-minute service wait delays the rest of the tick.
                            schedTask.ProcessScheduledTask();
                        }
                }
                schedTask = null;
            }
            catch (Exception ex)
            {
                EventLogger.LogEvent(ErrorFormatter.FormatException(ex), EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// Exact minute match; a minute missed by both ticks is not run that day.
        /// </summary>
        private bool IsStartTime(ScheduleDataSet.ScheduleRow se, int hour, int min)
        {
            return (se.ExecuteHour == hour && se.ExecuteMinutes == min && IsStartDay(se));
        }

		private bool IsStartDay(ScheduleDataSet.ScheduleRow schedTask)
		{
			// returns true if the current day is a day that
			// the schedule must process.
			bool retval = false;
            switch (System.DateTime.Today.DayOfWeek)
			{
				case DayOfWeek.Sunday:
					retval = schedTask.Sunday;
					break;

				case DayOfWeek.Monday:
					retval = schedTask.Monday;
					break;

				case DayOfWeek.Tuesday:
					retval = schedTask.Tuesday;
					break;

				case DayOfWeek.Wednesday:
					retval = schedTask.Wednesday;
					break;

				case DayOfWeek.Thursday:
					retval = schedTask.Thursday;
					break;

				case DayOfWeek.Friday:
					retval = schedTask.Friday;
					break;

				case DayOfWeek.Saturday:
					retval = schedTask.Saturday;
					break;
			}
			return retval;
		}

        #endregion
		
		#region Public Methods
        /// <summary>
        /// Appends to the existing queue without clearing it; callers pass an empty queue.
        /// </summary>
        public void FetchSchedule()
		{
		    _FetchingSchedule = true;

			try
			{
                _scheduleTable = new ScheduleAdapter(_scheduleFileName, _scheduleBackupFileName).Select().Schedule;
				DataView schedView = _scheduleTable.DefaultView;

				// Load in time order, so the first tasks are at the top of the "queue."
				schedView.Sort = "ExecuteHour, ExecuteMinutes";

                string procFullName;

				// Ignore schedule entries if service or executable 
				// doesn't exist on the current machine.

                System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();

				foreach(DataRowView drvTask in schedView)
				{
				    ScheduleDataSet.ScheduleRow row = drvTask.Row as ScheduleDataSet.ScheduleRow;
					procFullName = row.ProcessPath + row.ProcessName;

					if(row.ProcessType.ToLower() == "service")
					{
						System.ServiceProcess.ServiceController ctlr 
                            = new System.ServiceProcess.ServiceController(row.ProcessName);

						// We check if machine supports this service 
						// because of the possibility that ctlr is
						// non-null even when service doesn't exit
						// on this machine.
                        bool isActualService = false;
					    foreach (System.ServiceProcess.ServiceController service in services)
                        {
                            // Exact, case-sensitive match against the service key name.
                            if (service.ServiceName == row.ProcessName)
                            {
                                isActualService = true;
                                break;
                            }
                        }

                        ctlr.Dispose();

                        if(isActualService)
                            _TaskQueue.Add(new ServiceTask(row));
						else
                            EventLogger.LogEvent(GenerateSkippedMessage(row, row.ProcessName), EventLogEntryType.Error);        
					}
					else
					{
						// Executables missing on disk are logged and skipped, never queued.
						if(System.IO.File.Exists(procFullName))
                            _TaskQueue.Add(new ExecutableTask(row));
						else
                            EventLogger.LogEvent(GenerateSkippedMessage(row, procFullName), EventLogEntryType.Error);
					}
				}

                foreach (System.ServiceProcess.ServiceController service in services)
                    service.Dispose();
			}
			catch(Exception exp)
			{
                EventLogger.LogEvent(ErrorFormatter.FormatException(exp), EventLogEntryType.Error);
			}
			_FetchingSchedule = false;
		}
        #endregion

        #region Private Methods

        private string GenerateSkippedMessage(ScheduleDataSet.ScheduleRow row, string procFullName)
        {
            return "CalleLio service FetchScheduler(): Process " +
                             procFullName + " (" + row.ProcessAction + ") ignored in " +
                             "schedule load because it doesn't exist on this machine.";
        }

        #endregion

        #region Control Methods
        public void Start()
        {
            // A fresh queue before fetching so entries are not duplicated.
            _TaskQueue = new TaskQueue();
            FetchSchedule();
            tmr.Start();

            KeepTrayExeRunning();
        }

        public void Stop()
        {
            tmr.Stop();
            _TaskQueue.Clear();
            // A tick already in progress after Stop can hit a null queue; its handler logs the
            // exception.
            _TaskQueue = null;
        }

        public void Pause()
        {
            tmr.Stop();
        }

        public void Resume()
        {
            _TaskQueue = new TaskQueue();
            FetchSchedule();
            tmr.Start();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Stops and releases the timer; the queue is left as is.
        /// </summary>
        public void Dispose()
        {
            tmr.Close();
            tmr.Dispose();
        }

        #endregion
    } // class
} // namespace
