/*
 * Tracks the monitoring tasks currently running, for use from several threads: every read or write
 * of the two lists takes the same lock. Tasks are matched by Id, not by reference, and the Tasks
 * property returns a copy, so callers can iterate it without holding the lock. IsStop starts true,
 * and Stop is a delegate that callers assign.
 */
using System.Collections.Generic;
using talmeTro.Affairs;
using talmeTro.DataModel;

namespace talmeTro
{
    /// <summary>
    /// 正在执行的监控任务：后台循环登记任务，任务结束时移除；IsStop让循环停下。多线程安全
    /// </summary>
    public class TaskManage : ITaskManage
    {
        public delegate void StopFunction();

        /// <summary>
        /// Guards both tasks and defeatTasks; every member that touches either list locks on this
        /// object.
        /// </summary>
        private readonly object lokhelper = new object();
        private readonly List<TaskInfo> tasks = new List<TaskInfo>();
        private readonly List<TaskInfo> defeatTasks = new List<TaskInfo>();

        public volatile bool IsStop = true;
        public StopFunction Stop;

        /// <summary>
        /// 正在执行的任务（副本）
        /// </summary>
        public List<TaskInfo> Tasks
        {
            get
            {
                lock (lokhelper)
                {
                    return new List<TaskInfo>(tasks);
                }
            }
        }

        public bool CheckTaskExist(TaskInfo task)
        {
            lock (lokhelper)
            {
                return tasks.Exists(t => t.Id == task.Id);
            }
        }

        public void AddTask(TaskInfo task)
        {
            lock (lokhelper)
            {
                // Adds without checking for a duplicate. CheckTaskExist followed by AddTask runs
                // as two separate lock sections, so another thread can add the same Id in between.
                tasks.Add(task);
            }
        }

        public void RemoveTask(TaskInfo task)
        {
            lock (lokhelper)
            {
                // Removes every entry with a matching Id, so a copy of the TaskInfo is enough to
                // remove it.
                tasks.RemoveAll(t => t.Id == task.Id);
            }
        }

        public void AddDefeatTask(TaskInfo task)
        {
            lock (lokhelper)
            {
                defeatTasks.Add(task);
            }
        }

        public void WriteLog(string mes)
        {
            Log.Write(mes);
        }
    }
}
