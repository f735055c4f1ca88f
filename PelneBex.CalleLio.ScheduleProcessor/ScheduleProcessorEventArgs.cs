using System;

namespace PelneBex.CalleLio.ScheduleProcessor
{
    /// <summary>
    /// Class to supply other application with data on the schedule's
    /// tasks.  Passes ProcessName and ProcessAction fields 
    /// to subscribing clients.
    /// </summary>
    public class ScheduleProcessorEventArgs : EventArgs
    {
        private readonly string _processName;
        private readonly string _processAction;

        public ScheduleProcessorEventArgs(string processName, string processAction)
        {
            _processName = processName;
            _processAction = processAction;
        }

        public string ProcessName
        {
            get { return _processName; }
        }

        public string ProcessAction
        {
            get { return _processAction; }
        }
    }
}
