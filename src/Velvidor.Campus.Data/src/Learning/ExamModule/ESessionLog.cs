/*
 * Holds one logged event of an exam session as a MongoDB document: timing read from a caller's
 * stopwatch, the enrollment and session ids, the date, duration, IP and agent reported by the
 * client, and a validity flag with a type, a message and an optional exception. The parameterless
 * constructor only stamps LogDate. The full constructor fills every field in one call.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Learning.ExamModule
{
    public class ESessionLog
    {
        /// <summary>
        /// The logger assigns a fresh ObjectId just before inserting the record. JsonIgnore keeps
        /// this id out of JSON output.
        /// </summary>
        [BsonId][DataMember][JsonIgnore]public ObjectId _id { get; set; }
        public DateTime LogDate { get; set; }
        public bool LogValid { get; set; }
        public string LogType { get; set; }
        public string LogMessage { get; set; }
        public Exception LogError { get; set; }
        public string ClientIP { get; set; }
        public string ClientAgent { get; set; }
        public int EnrollmentId { get; set; }
        public int SessionId { get; set; }
        public string ClientDate { get; set; }
        public int ClientDuration { get; set; }
        public int Duration { get; set; }
        public double ElapsedMilliseconds { get; set; }
        public TimeSpan Elapsed { get; set; }
        public ESessionLog()
        {
            this.LogDate = DateTime.Now;
        }
        public ESessionLog(Stopwatch sw, int enrollmentId, int sessionId, string clientDate, int clientDuration, bool logValid, string logType, string logMessage, string clientIP, string clientAgent, int duration = 0, Exception logError = null)
        {
            // Stopping first means Elapsed and ElapsedMilliseconds describe the same moment. A
            // stopwatch that is already stopped is read as it is. sw must not be null.
            if (sw.IsRunning) sw.Stop();;
            this.Elapsed = sw.Elapsed;
            this.ElapsedMilliseconds = sw.ElapsedMilliseconds;
            this.EnrollmentId = enrollmentId;
            this.SessionId = sessionId;
            this.LogValid = logValid;
            this.LogType = logType;
            this.LogMessage = logMessage;
            this.LogError = logError;
            this.LogDate = DateTime.Now;
            this.ClientIP = clientIP;
            this.ClientAgent = clientAgent;
            this.ClientDate = clientDate;
            this.ClientDuration = clientDuration;
            this.Duration = duration;
        }
    }
}
