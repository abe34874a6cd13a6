/*
 * Contract for writing exam session and answer log entries and reading them back by session id.
 */
using Velvidor;

namespace Velvidor.Learning.ExamModule
{
    public interface IExamLogger
    {
        public void SessionLog(ESessionLog log);
        public void AnswerLog(EAnswerLog log);
        public IEnumerable<ESessionLog> SessionLogs(int SessionId);
        public IEnumerable<EAnswerLog> AnswerLogs(int SessionId);
    }
}
