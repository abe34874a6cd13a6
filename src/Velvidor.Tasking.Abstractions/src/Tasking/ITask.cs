/*
 * Describes a runnable task. Run receives its parameter as a string, while the typed form's
 * Execute receives a TParameter.
 */
namespace Velvidor.Tasking;

public interface ITask
{
    string TaskId { get; }
    string TaskName { get; }
    string Title { get; }
    Task Run(INotifier notifier, TaskModel task, string parameter);

}

public interface ITask<TParameter> : ITask
{
    Task Execute(INotifier notifier, TaskModel task, TParameter parameter);
}
