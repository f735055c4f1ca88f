/*
 * Keeps tasks in insertion order in an ArrayList; the scheduler fills it in schedule time order
 * and walks it by index, so a task's position decides whether it starts before a waiting task
 * ahead of it.
 */
using System.Collections;
using PelneBex.DataLayer;


namespace PelneBex.CalleLio.ScheduleProcessor
{
    /// <summary>
    /// This class is a FIFO (queue) collection with 
    /// helper methods.
    /// </summary>
    public class TaskQueue : IEnumerable
    {
        private ArrayList _tasks = new ArrayList();

        public TaskQueue()
        {
        }

        public TaskBase this[int index]
        {
            get { return _tasks[index] as TaskBase; }
            set { _tasks[index] = value; }
        }

        public int Count
        {
            get { return _tasks.Count; }
        }

        public void Add(TaskBase schedTask)
        {
            _tasks.Add(schedTask);
        }

        public void Remove(int index)
        {
            _tasks.RemoveAt(index);
        }

        public void Clear()
        {
            _tasks.Clear();
        }

        #region IEnumerable Members

        /// <summary>
        /// Hands out the ArrayList's own enumerator, so adding or removing tasks during a foreach
        /// throws; changing a task's status does not.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _tasks.GetEnumerator();
        }

        #endregion
    }
}
