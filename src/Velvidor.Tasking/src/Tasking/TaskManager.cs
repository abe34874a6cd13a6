/*
 * Scoped service that creates fresh task models and looks up registered tasks. CreateModel fills a
 * model with a new Guid, the current user and the starting state. FindTask searches every ITask
 * registration.
 */
using Microsoft.Extensions.Logging;
using Velvidor.DependencyInjection;
using Velvidor.Security;
using System.Collections.Generic;
using Velvidor.Tenancy;
using System.Linq;
using System;

namespace Velvidor.Tasking;
public class TaskManager : ITaskManager, IScopedDependency
{

    protected readonly ICurrentUser User;
    protected readonly ICurrentTenant Tenant;
    protected readonly ILogger<ITaskManager> Logger;

    public readonly IEnumerable<ITask> Tasks;


    public TaskManager(ICurrentUser user,
    ICurrentTenant tenant,
    IEnumerable<ITask> tasks,
    ILogger<ITaskManager> logger)
    {
        Logger = logger;
        User = user;
        Tenant = tenant;
        Tasks = tasks;
    }
    public TaskModel CreateModel(string taskId)
    {
        return new TaskModel
        {
            Id = Guid.NewGuid(),
            TaskId = taskId,
            Title = "İşlem Başlatılıyor",
            Started = true,
            Ended = false,
            IsSuccess = false,
            Message = "none",
            UserId = User?.Id?.ToString(),
            UserName = User?.FullName,
        };
    }
    public ITask FindTask(string name)
    {
        // Matching is exact and case-sensitive. The first registration wins on duplicates, and
        // null is returned when none matches.
        return Tasks.FirstOrDefault(t => t.TaskId == name);
    }
}
