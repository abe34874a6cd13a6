/*
 * Gives fixed event ids for log entries about the job scheduler: the 1000 range covers the
 * schedule's start, stop, dispose and each run, and the 2000 range covers single jobs.
 */
namespace Velvidor.Jobs
{
    public class JobEvents
    {
        public const int ScheduleStarted = 1000;
        public const int ScheduleStopped = 1001;
        public const int ScheduleDisposed = 1002;

        public const int ScheduleExecuting = 1005;
        public const int ScheduleExecuted = 1006;
        public const int ScheduleError = 1007;

        public const int ScheduleStarting = 1011;
        public const int ScheduleStoping = 1012;
        public const int ScheduleDisposing = 1013;



        /// <summary>
        /// Each value must stay unique across both ranges.
        /// </summary>
        public const int JobDisable = 2000;
        public const int JobExecuting = 2001;
        public const int JobExecuted = 2002;
        public const int JobSkip = 2003;
        public const int JobError = 2004;
        public const int JobModelNotFound = 2005;
    }


}
