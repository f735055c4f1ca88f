/*
 * Defines the states the scheduler moves each task through (Default, Queued, Started, then
 * Completed or TimedOut) and an immutable event argument carrying one state.
 */
using System;

namespace PelneBex.CalleLio.ScheduleProcessor
{
    public enum ProcessingStatus
    {
        Default,
        Started,
        Queued,
        Completed,
        TimedOut
    }

    public class TaskEventArgs : EventArgs
    {
        private readonly ProcessingStatus _processingStatus;

        public TaskEventArgs(ProcessingStatus processingStatus)
        {
            _processingStatus = processingStatus;
        }

        public ProcessingStatus ProcessingStatus
        {
            get { return _processingStatus; }
        }
    }
}
