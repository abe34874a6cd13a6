/*
 * Finds a task by id and creates a TaskModel for that id.
 */
namespace Velvidor.Tasking;

public interface ITaskManager
{
    TaskModel CreateModel(string taskId);
    ITask FindTask(string taskId);
}
