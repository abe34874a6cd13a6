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
    /// <summary>The security log manager that VelvidorAspNetCore registers; it holds nothing, as no caller asks it for a member.</summary>
    public class DefaultSecurityLogManager
    {
    }
}

namespace Velvidor.AspNetCore.SecurityLog
{
    /// <summary>The web programs' form of DefaultSecurityLogManager, registered in its place; it holds nothing either.</summary>
    public class AspNetCoreSecurityLogManager : Velvidor.SecurityLog.DefaultSecurityLogManager
    {
    }
}
