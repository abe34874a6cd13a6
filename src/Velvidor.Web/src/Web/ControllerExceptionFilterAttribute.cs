using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Logging;

namespace Velvidor.Web.Filters;

/// <summary>Logs an exception that an action throws; the exception goes on to the error page.</summary>
public class ControllerExceptionFilterAttribute : ExceptionFilterAttribute
{
    private readonly ILogger Logger;

    public ControllerExceptionFilterAttribute(ILogger<ControllerExceptionFilterAttribute> logger) => Logger = logger;

    public override void OnException(ExceptionContext context)
        => Logger.LogError(context.Exception, "controller.exception:{0}", context.ActionDescriptor.DisplayName);
}
