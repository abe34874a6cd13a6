/*
 * A SignalR hub that lets clients subscribe to task ids and start tasks by id. Each task id is a
 * SignalR group, so Notify and the start messages reach only connections that called Listen for
 * that id. Start asks the manager for a fresh model and announces it. It then runs the matching
 * task with this hub as its notifier, or reports a failed end when no task matches.
 */
using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.SignalR;

using Microsoft.Extensions.Logging;

namespace Velvidor.Tasking
{
    public class TasksHub : Hub, INotifier, DependencyInjection.IScopedDependency
    {
        protected readonly ITaskManager Manager;
        protected readonly ILogger<TasksHub> Logger;

        public TasksHub(ITaskManager manager, ILogger<TasksHub> logger)
        {
            Logger = logger;
            Manager = manager;
        }

        public async Task Listen(string tasks)
        {
            if (tasks.HasValue())
            {
                // Ids are split on commas only, without trimming: "a,b" joins groups a and b,
                // while "a, b" joins "a" and " b".
                string[] tasksIds = tasks.Split(",");
                foreach (string taskId in tasksIds)
                {
                    await Groups.AddToGroupAsync(Context.ConnectionId, taskId);
                }
            }
        }

        public async Task Start(string taskId, string parameter)
        {
            TaskModel task = Manager.CreateModel(taskId);
            await Clients.Group(taskId).SendAsync("Starting", task);
            Logger.LogDebug(task.TaskId + ".starting:{Parameter}", parameter);
            await Notify("Starting", task);
            var t = Manager.FindTask(taskId);
            if (t != null)
            {
                task.TaskName = t.TaskName;
                await t.Run(this, task, parameter);
            }
            else
            {
                task.Ended = true;
                task.IsSuccess = false;
                task.Message = "Task not found";
                await Notify("Ended", task);
            }
        }

        public async Task Notify(string Name, TaskModel task)
        {
            await Clients.Group(task.TaskId).SendAsync(Name, task);
        }

        public async Task Ping(string pingTitle)
        {
            await Clients.Caller.SendAsync("Pong", "TasksHub --> " + pingTitle);
        }
    }
}
