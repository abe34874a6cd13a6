/*
 * Base classes for background tasks. Run keeps the raw parameter string on the model, turns it
 * into TParameter and hands it to the subclass's Execute. Execute reports its lifecycle through
 * helpers: Started notifies "Started" and calls the store's CreateAsync. The Ended variants set
 * success, message and title before notifying "Ended", and the generic one also ends and persists
 * the result. The EndError variants mark failure. The three-type variant adds StartResult, which
 * starts a typed result before calling Started. Configuration, store and logger are fetched lazily
 * from the service provider on each property access.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json;
using Velvidor.DependencyInjection;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Velvidor.Tasking;

namespace Velvidor.Tasking;
public abstract class TaskBase<TTask, TView, TParameter> : TaskBase<TTask, TParameter>
{
    public TaskBase(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {
    }
    /// <summary>
    /// The result is started before Started hands it to CreateAsync, and the TResult that comes
    /// back is copied into it.
    /// </summary>
    public async Task<TaskResult<TView>> StartResult(INotifier hub, TaskModel task, TParameter parameter, bool first = false, bool log = false)
    {

        var result = new TaskResult<TView>(task);
        result.Start();
        var response = await Started(result, hub, task, parameter, first, log);
        result.CopyFrom(response);
        return result;
    }

}
public abstract class TaskBase<TTask, TParameter> : CynoLorervice, ITask<TParameter>, ITask
{
    protected IConfiguration Configuration => ServiceProvider.LazyGetRequiredService<IConfiguration>();

    protected ITaskResultStore Store => ServiceProvider.LazyGetRequiredService<ITaskResultStore>();
    /// <summary>
    /// The logger category follows the concrete task type TTask.
    /// </summary>
    protected ILogger Logger => ServiceProvider.LazyGetRequiredService<ILogger<TTask>>();

    public abstract string TaskId { get; }
    public abstract string TaskName { get; }
    public abstract string Title { get; }

    /// <summary>
    /// Milliseconds per unit for Sleep; with 0 no pause happens.
    /// </summary>
    public virtual int SleepTime { get; set; } = 0;
    public int StepCount = 500;
    public TaskBase(ILazyServiceProvider serviceProvider) : base(serviceProvider)
    {

    }
    public int TenantId { get; set; }
    public int? UserId { get; set; }

    /// <summary>
    /// The raw string is stored on the model before parsing, so it is kept even when ParseParameter
    /// throws; that exception reaches the caller.
    /// </summary>
    public Task Run(INotifier notifier, TaskModel task, string parameter)
    {
        task.Parameter = parameter;
        var Parameter = ParseParameter(parameter);
        return Execute(notifier, task, Parameter);
    }
    public abstract Task Execute(INotifier notifier, TaskModel task, TParameter parameter);


    public virtual TParameter ParseParameter(string p)
    {
        if (typeof(TParameter) == typeof(string))
        {
            return (TParameter)(object)p; // Zaten string ise direk döndür
        }
        else if (typeof(TParameter).IsPrimitive || typeof(TParameter).IsValueType)
        {
            return (TParameter)Convert.ChangeType(p, typeof(TParameter)); // int, bool gibi tipler için dönüştür
        }
        else
        {
            return JsonSerializer.Deserialize<TParameter>(p); // Diğer tipleri JSON'dan parse et
        }
    }
    /// <summary>
    /// The message text is the same whatever TParameter is. The parameter is logged as a structured
    /// value after the "Ended" notification.
    /// </summary>
    public virtual async Task Invalid(INotifier hub, TaskModel task, TParameter parameter)
    {
        task.IsSuccess = false;
        task.Message = "Parameter is invalid, must be int (Parameter)";
        task.Title = $"{Title} (Hatalı parametre)";
        await hub.Notify("Ended", task);
        Logger.LogInformation($"{TaskId}.invalid:{{Paramter}}  is invalid parameter", parameter);
    }
    public virtual async Task<TResult> Started(TaskResult result, INotifier hub, TaskModel task, TParameter parameter, bool first = false, bool log = false)
    {
        task.HasProgress = true;
        // A debug entry is written only when both first and log are true.
        if (first & log) Logger.LogDebug($"{TaskId}.started:{{0}}", task.Title);
        await hub.Notify("Started", task);
        return await Store.CreateAsync(result);
    }
    /// <summary>
    /// The order is: notify "Progress", end the result, update and save it, then set the final
    /// state and notify "Ended". The TResults from the store calls are not inspected, and IsSuccess
    /// is set to true afterwards either way.
    /// </summary>
    public virtual async Task Ended<T>(TaskResult<T> result, INotifier hub, TaskModel task, TParameter parameter, bool ended = true, bool log = false)
    {
        task.Ended = true;
        task.Title = "Sonuç kaydediliyor...";
        await hub.Notify("Progress", task);
        result.End(task);

        await Store.UpdateAsync(result);
        await Store.SaveChangesAsync(result);

        task.IsSuccess = true;
        // The parameter field is set to the current index, e.g. Index 120 gives "120".
        task.Parameter = task.Index.ToString();
        task.Ended = ended;
        // "none" is the starting message that TaskManager.CreateModel puts on a new model, so it
        // is replaced here by the completion text.
        if (task.Message.IsNullOrEmpty() || task.Message == "none")
        {
            task.Message = "İşlem tamamlandı";
        }
        if (task.Ended)
        {
            task.Title = (string)$"{Title} ({task.Total}) -> Tamamlandı";
            if (log) Logger.LogDebug($"{TaskId}.ended:{{0}} --> {{Parameter}}", task.Title, parameter.ToString());
        }
        else
        {
            // When ended is false the title shows progress, e.g. Index 120 of Total 500 gives
            // "Title (120/500)".
            task.Title = (string)$"{Title} ({task.Index}/{task.Total})";
            if (log) Logger.LogDebug($"{TaskId}.ended:{{0}} --> {{Parameter}}", task.Title, parameter.ToString());
        }
        await hub.Notify("Ended", task);

        // A null Elapsed prints as empty text in this message.
        Logger.LogInformation($"Task {task.TaskId} completed in {result.Elapsed?.TotalSeconds} seconds");
    }

    /// <summary>
    /// Does the same as the generic overload without the "Progress" notification or persisting a
    /// result. The final Ended value is the ended argument.
    /// </summary>
    public virtual async Task Ended(INotifier hub, TaskModel task, TParameter parameter, bool ended = true, bool log = false)
    {
        task.Ended = true;
        task.IsSuccess = true;
        task.Parameter = task.Index.ToString();
        task.Ended = ended;
        if (task.Message.IsNullOrEmpty() || task.Message == "none")
        {
            task.Message = "İşlem tamamlandı";
        }
        if (task.Ended)
        {
            task.Title = (string)$"{Title} ({task.Total}) -> Tamamlandı";
            if (log) Logger.LogDebug($"{TaskId}.ended:{{0}} --> {{Parameter}}", task.Title, parameter.ToString());
        }
        else
        {
            task.Title = (string)$"{Title} ({task.Index}/{task.Total})";
            if (log) Logger.LogDebug($"{TaskId}.ended:{{0}} --> {{Parameter}}", task.Title, parameter.ToString());
        }
        await hub.Notify("Ended", task);
    }
    public virtual async Task EndError<T>(TaskResult<T> result, Exception ex, INotifier hub, TaskModel task, TParameter parameter)
    {
        task.Ended = true;
        result.Status = ResultStatus.Error;
        result.TaskStatus = TaskStatus.Error;
        // An existing result message is kept; the exception text fills it only when it is empty.
        if (!result.Message.HasValue())
            result.Message = ex.Message;
        // The result is persisted before the failure is sent to the notifier.
        await Store.UpdateAsync(result);
        await Store.SaveChangesAsync(result);
        await EndError(ex.Message, hub, task, parameter);

    }
    public virtual async Task EndError(Exception ex, INotifier hub, TaskModel task, TParameter parameter)
    {
        await EndError(ex.Message, hub, task, parameter);
    }
    public virtual async Task EndError(string message, INotifier hub, TaskModel task, TParameter parameter)
    {
        task.Ended = true;
        task.IsSuccess = false;
        task.Message = message;
        task.Title = $"{Title} (Hata Oluştu)";
        await hub.Notify("Ended", task);
        // The warning is logged after the notification has been sent.
        Logger.LogWarning($"{TaskId}.error:{{0}} --> {{Message}}", task.Title, message);
    }
    public void Sleep(int x = 1)
    {
        // Blocks the calling thread, e.g. SleepTime 20 and x 3 wait 60 ms.
        if (this.SleepTime > 0)
            System.Threading.Thread.Sleep(x * this.SleepTime);
    }
}
