// Stand-in for DwrUtility.TaskExt (not served by any package registry here): waits for tasks with progress.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DwrUtility.TaskExt
{
    public static class TaskExtensions
    {
        /// <summary>
        /// 等任务结束；未结束时每隔 intervalMs 毫秒调用一次 progress
        /// </summary>
        public static void TaskStatus(this Task task, int intervalMs, Action progress)
        {
            while (!task.Wait(intervalMs))
            {
                progress?.Invoke();
            }
        }

        /// <summary>
        /// 等全部任务结束；每隔 intervalMs 毫秒及结束时报告已完成个数与其间新完成的结果
        /// </summary>
        public static void TaskStatus<T>(this List<Task<T>> tasks, int intervalMs, Action<int, List<T>> progress)
        {
            var reported = new HashSet<Task<T>>();
            while (true)
            {
                var all = Task.Factory.ContinueWhenAll(tasks.ToArray(), _ => { }).Wait(intervalMs);
                var done = tasks.Where(p => p.IsCompleted).ToList();
                var fresh = done.Where(p => reported.Add(p) && p.Status == System.Threading.Tasks.TaskStatus.RanToCompletion).Select(p => p.Result).ToList();
                progress?.Invoke(done.Count, fresh);
                if (all) return;
            }
        }
    }
}
