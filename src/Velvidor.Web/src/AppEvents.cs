/*
 * Holds the numeric event id logged for application startup.
 */
using DotNetCore.CAP;

namespace Velvidor
{
    public class AppEvents
    {
        public const int AppStartup = 10000;
    }
}
