using System.Security.Claims;
using Microsoft.AspNetCore.Http;

namespace Velvidor.Security.Claims
{
    /// <summary>The principal the current code runs for.</summary>
    public interface ICurrentPrincipalAccessor
    {
        ClaimsPrincipal Principal { get; }
    }
}

namespace Velvidor.AspNetCore.Security.Claims
{
    /// <summary>The signed-in user of the current request, else the thread's principal.</summary>
    public class HttpContextCurrentPrincipalAccessor(IHttpContextAccessor accessor) : Velvidor.Security.Claims.ICurrentPrincipalAccessor
    {
        public ClaimsPrincipal Principal => accessor.HttpContext?.User ?? Thread.CurrentPrincipal as ClaimsPrincipal;
    }
}

namespace Velvidor.SecurityLog
{
    /// <summary>Keeps the security log (sign-ins and the like); registered for the web by AspNetCoreSecurityLogManager.</summary>
    public class DefaultSecurityLogManager
    {
    }
}

namespace Velvidor.AspNetCore.SecurityLog
{
    /// <summary>The security log manager of web programs.</summary>
    public class AspNetCoreSecurityLogManager : Velvidor.SecurityLog.DefaultSecurityLogManager
    {
    }
}
