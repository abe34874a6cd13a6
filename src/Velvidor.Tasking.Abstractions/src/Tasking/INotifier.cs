/*
 * Reports a named step of a task run, asynchronously.
 */
namespace Velvidor.Tasking;
public interface INotifier
{
    Task Notify(string step, TaskModel task);
}
