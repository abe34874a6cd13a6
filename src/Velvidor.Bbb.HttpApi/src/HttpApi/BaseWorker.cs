/*
 * Runs a subclass's RunAsync over and over as a hosted background loop. StartAsync makes a linked
 * token source and keeps the loop task. ExecuteAsync waits StartDelay milliseconds, then calls
 * RunAsync and waits Interval seconds, until the token is cancelled. StopAsync cancels that token
 * and waits for the stored task.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;
namespace Velvidor.Bbb.HttpApi;
public abstract class BaseWorker<TService> : BackgroundService, ICynoLorervice
{

    protected Task? _executingTask;
    protected CancellationTokenSource _cts;
    public abstract int Interval { get; }
    /// <summary>
    /// The delay is in milliseconds; zero or a negative value starts the first run at once.
    /// </summary>
    public virtual int StartDelay { get; set; } = 5000;
    public abstract string Name { get; }

    public ILogger<TService> Logger => ServiceProvider.LazyGetService<ILogger<TService>>();
    public Velvidor.DependencyInjection.ILazyServiceProvider ServiceProvider { get; }

    public BaseWorker(ILazyServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }
    public override Task StartAsync(CancellationToken cancellationToken)
    {
        Logger.LogWarning($"{Name}.starting: {DateTimeOffset.Now}");
        // The source is linked, so both host cancellation and the Cancel in StopAsync end the
        // loop.
        _cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        _executingTask = ExecuteAsync(_cts.Token);
        // The loop task is returned only if it has already finished, so an early fault surfaces at
        // start; otherwise the host goes on at once.
        return _executingTask.IsCompleted ? _executingTask : Task.CompletedTask;
    }
    public override async Task StopAsync(CancellationToken cancellationToken)
    {

        // Stopping before StartAsync has run does nothing.
        if (_executingTask == null)
        {
            return;
        }
        Logger.LogWarning($"{Name}.Stopping: {DateTimeOffset.Now}");
        _cts.Cancel();
        // Waits for the loop to finish, or until the host's shutdown token is cancelled.
        await Task.WhenAny(_executingTask, Task.Delay(Timeout.Infinite, cancellationToken)).ConfigureAwait(true);
        // This throws whenever the host's token is cancelled by now, and then the stopped message
        // is not logged.
        cancellationToken.ThrowIfCancellationRequested();
        Logger.LogWarning($"{Name}.stopped: {DateTimeOffset.Now}");
    }
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        if (StartDelay > 0)
        {
            await Task.Delay(StartDelay, stoppingToken);
        }

        while (!stoppingToken.IsCancellationRequested)
        {
            Logger.LogInformation($"{Name}.Executing: {DateTimeOffset.Now}");
            // RunAsync gets no token, so cancellation is only seen between runs.
            await RunAsync();
            // Interval is in seconds, so 60 gives 60000 ms; cancellation during this wait throws
            // out of the loop.
            await Task.Delay(Interval * 1000, stoppingToken);
        }
    }
    public abstract Task RunAsync();

}
