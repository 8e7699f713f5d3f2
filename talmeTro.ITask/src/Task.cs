/*
 * Defines the base for a crawl task and the manager callbacks it reports to. TaskExec runs the
 * subclass's Execute and reports a failure to the manager. If this is the keyword's last task, it
 * then finishes the shared TempResultList, and it always asks the manager to remove the task.
 * Subclasses store results through SaveResult, and accessType decides whether results, new counts
 * and the task's Last value go to the database or stay in memory.
 */
using talmeTro.DataModel;
using talmeTro.DataModel.Constants;
using System;
using System.Threading;

namespace talmeTro
{
    /// <summary>
    /// The base class checks MyTaskManage for null before each call into it, so a task with no
    /// manager runs without logging, failure reports or removal.
    /// </summary>
    public interface ITaskManage
    {
       void  RemoveTask(TaskInfo task);
       void  AddDefeatTask(TaskInfo task);
       void WriteLog(string mes);
    }
    public abstract class ITask
    {
        /// <summary>
        /// 调用此Task的管理类
        /// </summary>
        public ITaskManage MyTaskManage;
        /// <summary>
        /// 任务信息
        /// </summary>
        public TaskInfo task;
        /// <summary>
        /// 线程ID
        /// </summary>
        public int ThreadId;
        /// <summary>
        /// 当前线程
        /// </summary>
        public Thread CurrThread;
        /// <summary>
        /// 是否是关键词的最后一个任务
        /// </summary>
        public bool isLast;

        /// <summary>
        /// Database sends results through DataCenter and turns on NotifyNewCount and
        /// UpdateTaskLast; Memory only appends to TempResultList.
        /// </summary>
        public AccessType accessType;
        /// <summary>
        /// 临时存储任务处理结果
        /// </summary>
        public TempResultList TempResultList;

        public NewResultCount NewResultCount;
        /// <summary>
        /// 重载实现任务的执行方法
        /// </summary>
        protected abstract void Execute();

        public void AddManager(ITaskManage taskManage)
        {           
            // Only the first manager is kept; later calls are ignored while one is set.
            if (this.MyTaskManage == null)
            {
                this.MyTaskManage = taskManage;
            }           
        }
        
        /// <summary>
        /// Exceptions from Execute are caught here, so TaskEnd runs after both success and failure
        /// and the task is removed either way.
        /// </summary>
        public void TaskExec()
        {
            TaskStart();
            try
            {
                Execute();
            }
            catch (Exception ex)
            {
                if (this.MyTaskManage != null)
                {
                    this.MyTaskManage.AddDefeatTask(this.task);
                }
                this.WriteLog(DateTime.Now.ToString() + "-执行任务" + task.Name + "失败，错误信息：" + ex.Message);
            }
            TaskEnd();
        }

        private void TaskStart()
        {
           
        }

        private void TaskEnd()
        {
            if (isLast) //如果是此关键词的最后一个任务就进行此关键词的所有任务分析
            {
                TempResultList.Finish();
            }
            if (this.MyTaskManage != null)
            {
                this.MyTaskManage.RemoveTask(this.task);
            }
        }
        protected void WriteLog(string mes)
        {
            if (MyTaskManage != null)
            {
                MyTaskManage.WriteLog(mes);
            }
        }

        /// <summary>
        /// Returns true only when the result was kept: in Database mode when no result with the
        /// same UserId and Subject exists and AddResult succeeds, and in Memory mode always. Any
        /// other accessType gives false.
        /// </summary>
        protected bool SaveResult(ResultInfo result)
        {
            if (accessType == AccessType.Database)
            {
                if (!DataCenter.Result.IsExistInResult(result.UserId, result.Subject))
                {
                    if (DataCenter.Result.AddResult(result))
                    {
                        return true;
                    }
                }
            }
            else if (accessType == AccessType.Memory)
            {
                TempResultList.Add(result);
                return true;
            }
            return false;
        }

        protected void NotifyNewCount(int count)
        {
            if (accessType == AccessType.Database)
            {
                DataCenter.Keyword.UpdateKeywordNewCount(this.task.UserId, this.task.Keyword, count);
                this.NewResultCount.Reset(count);
            }
        }

        /// <summary>
        /// Sends a TaskInfo that carries only Last, Id and UserId, with the user taken from
        /// CurrentUser rather than from the task; the result of UpdateTask is ignored.
        /// </summary>
        protected void UpdateTaskLast(string last)
        {
            if (accessType == AccessType.Database)
            {
                TaskInfo tmptask = new TaskInfo();
                tmptask.Last = last;
                tmptask.Id = this.task.Id;
                tmptask.UserId = CurrentUser.UserId;
                DataCenter.Task.UpdateTask(tmptask);
            }
        }
    }
}
