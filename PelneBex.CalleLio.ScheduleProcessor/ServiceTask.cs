/*
 * Carries out one schedule row that controls the Windows service named by ProcessName: start,
 * stop, pause or continue. Each action first checks the service's current state or what it
 * supports, sends the command, then waits up to one minute for the target state and logs the
 * outcome to the event log. ProcessingStatus becomes Completed only after the target state is
 * reached; skipped or refused actions leave it as it is. Exceptions, such as a one-minute wait
 * running out, are not caught here and pass to the caller.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using PelneBex.DataLayer;
using PelneBex.PelneBexException;

namespace PelneBex.CalleLio.ScheduleProcessor
{
    public class ServiceTask : TaskBase
    {
        public ServiceTask(ScheduleDataSet.ScheduleRow schedRow) : base(schedRow)
        {
        }

        /// <summary>
        /// Text used in each log line, e.g. "svc(start) at 14:5"; there is no space before the
        /// parenthesis and the minutes are not zero-padded.
        /// </summary>
        private string GetTaskLogEntry()
        {
            return _schedRow.ProcessName + 
                   "(" +
                   _schedRow.ProcessAction +
                  ") at " + _schedRow.ExecuteHour + ":" +
                  _schedRow.ExecuteMinutes;
        }
        
        public override void ProcessScheduledTask()
        {
            string eventDetails = String.Empty;
            // The controller is disposed when the switch ends; actions match case-insensitively
            // and an unknown action does nothing.
            using (ServiceController service = new ServiceController(_schedRow.ProcessName))
            switch (_schedRow.ProcessAction.ToLower())
            {
                case("start"):
                {
                    // A service that is already running gets no command and is only logged as
                    // skipped.
                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        eventDetails = "Skipped Service Event " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Information);
                    }
                    else
                    {
                        // Stopped gets Start and Paused gets Continue; any other state, such as a
                        // pending one, gets no command and is only waited on.
                        if (service.Status == ServiceControllerStatus.Stopped)
                            service.Start();
                        else if (service.Status == ServiceControllerStatus.Paused)
                            service.Continue();

                        // Blocks this call, and with it the scheduler tick that started it, for up
                        // to one minute.
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));

                        if (service.Status == ServiceControllerStatus.Running)
                        {
                            eventDetails = "Executed Service Event " + GetTaskLogEntry();
                            EventLogger.LogEvent(eventDetails, EventLogEntryType.Information);
                            ProcessingStatus = ProcessingStatus.Completed;
                        }
                        else
                        {
                            eventDetails = "Gave Up Waiting on Service Event " + GetTaskLogEntry();
                            EventLogger.LogEvent(eventDetails, EventLogEntryType.Warning);    
                        }
                    }
                    break;
                }

                case("stop"):
                {
                    // Already stopped: nothing is sent or logged.
                    if (service.Status == ServiceControllerStatus.Stopped)
                        break;

                    // A service that does not accept stop requests is only reported as a warning.
                    if (service.CanStop)
                    {
                        service.Stop();

                        service.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));

                        if (service.Status == ServiceControllerStatus.Stopped)
                        {
                            eventDetails = "Executed Service Event " + GetTaskLogEntry();
                            EventLogger.LogEvent(eventDetails, EventLogEntryType.Information);
                            ProcessingStatus = ProcessingStatus.Completed;
                        }
                        else
                        {
                            eventDetails = "Gave Up Waiting on Service Event " + GetTaskLogEntry();
                            EventLogger.LogEvent(eventDetails, EventLogEntryType.Warning);
                        }
                    }
                    else
                    {
                        eventDetails = "Unable to stop service that doesn't support stopping. " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Warning);
                    }

                    break;
                }

                case("pause"):
                {
                    // A pause that does not finish within one minute throws, as the start does.
                    if (service.CanPauseAndContinue)
                    {
                        // Unlike start and stop, the state is not checked again after waiting;
                        // reaching the next line means the wait returned.
                        service.Pause();
                        service.WaitForStatus(ServiceControllerStatus.Paused, new TimeSpan(0, 1, 0));
                        eventDetails = "Executed Service Event " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Information);
                        ProcessingStatus = ProcessingStatus.Completed;
                    }
                    else
                    {
                        eventDetails = "Unable to pause service that doesn't support pausing. " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Warning);
                    }
                    break;
                }

                case("continue"):
                {
                    // A continue that does not finish within one minute throws, as the start does.
                    if (service.CanPauseAndContinue)
                    {
                        // Continue is sent whatever the current state is; only CanPauseAndContinue
                        // is checked first.
                        service.Continue();
                        service.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0));
                        eventDetails = "Executed Service Event " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Information);
                        ProcessingStatus = ProcessingStatus.Completed;
                    }
                    else
                    {
                        eventDetails = "Unable to continue service that doesn't support continuing. " + GetTaskLogEntry();
                        EventLogger.LogEvent(eventDetails, EventLogEntryType.Warning);
                    }
                    break;
                }
            } // switch
        } // ProcessScheduleTasks
    } // class
} // namespace
