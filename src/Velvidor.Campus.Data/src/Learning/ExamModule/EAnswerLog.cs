/*
 * Holds one answer event of an exam session. It extends the session log record with the answer's
 * id, its index, the raw answer and the answer text.
 */
using System;
using System.Diagnostics;

namespace Velvidor.Learning.ExamModule
{
    public class EAnswerLog : ESessionLog
    {
        public EAnswerLog()
        {
        }
        /// <summary>
        /// The base constructor runs first, so the stopwatch is already stopped and its timing
        /// copied before the four answer fields are set. The answerindex argument comes before
        /// answerId even though the properties are declared the other way round.
        /// </summary>
        public EAnswerLog(Stopwatch sw, int enrollmentId, int sessionId, int answerId, int answerindex, string answer, string answerText, string clientDate, int clientDuration, bool logValid, string logType, string logMessage, string clientIP, string clientAgent, int duration = 0, Exception logError = null) : base(sw, enrollmentId, sessionId, clientDate, clientDuration, logValid, logType, logMessage, clientIP, clientAgent, duration, logError)
        {
            this.AnswerIndex = answerindex;
            this.AnswerId = answerId;
            this.Answer = answer;
            this.AnswerText = answerText;
        }
        public int AnswerIndex { get; set; }
        public int AnswerId { get; set; }
        public string Answer { get; set; }
        public string AnswerText { get; set; }
    }
}
