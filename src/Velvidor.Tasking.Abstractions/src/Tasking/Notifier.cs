/*
 * Implements INotifier by writing one information log line per step, in the form "Task {TaskId}
 * {step}".
 */
using Microsoft.Extensions.Logging;

namespace Velvidor.Tasking;

public class Notifier : INotifier
{
    private readonly ILogger Logger;
    public Notifier(ILogger logger)
    {
        Logger = logger;
    }
    public async Task Notify(string step, TaskModel task)
    {
        Logger.LogInformation("Task " + task.TaskId + " " + step);
        // Returns an already completed task, since no asynchronous work is done.
        await Task.CompletedTask;
    }
}
