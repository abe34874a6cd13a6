using Velvidor.DependencyInjection;
using Velvidor.Tasking;

namespace Velvidor.Examples.Host;

/// <summary>
/// The example's background task: counts from 1 to the number it is given, reporting each step,
/// and keeps the numbers as its result in the task result store.
/// </summary>
public class CountTask(ILazyServiceProvider serviceProvider) : TaskBase<CountTask, int>(serviceProvider)
{
    public override string TaskId => "count";
    public override string TaskName => "Count";
    public override string Title => "Count";

    public override async Task Execute(INotifier notifier, TaskModel task, int parameter)
    {
        if (parameter < 1)
        {
            await Invalid(notifier, task, parameter);
            return;
        }
        var result = new TaskResult<int>(task);
        await Started(result, notifier, task, parameter);
        task.Total = parameter;
        for (task.Index = 1; task.Index <= parameter; task.Index++)
        {
            result.Items.Add(task.Index);
            await notifier.Notify("Progress", task);
        }
        task.Index = parameter;
        await Ended(result, notifier, task, parameter);
    }
}
