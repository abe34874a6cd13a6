/*
 * Writes exam session and answer records to two MongoDB collections and reads them back by session
 * id. The client and the database are created on first use from ExamSettings and then reused. Each
 * write runs on a background task that assigns a new ObjectId and inserts the record, so the
 * caller returns before the insert finishes. When LogsEnable is false, writes are skipped, but
 * reads still query the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MongoDB.Driver;

namespace Velvidor.Learning.ExamModule
{
    public class MongoExamLogger : IExamLogger
    {
        private ExamSettings Settings;
        private ILogger Logger;
        protected IMongoClient _client;
        protected IMongoDatabase _database;
        public MongoExamLogger(ILogger<IExamLogger> logger, ExamSettings settings)
        {
            Logger = logger;
            this.Settings = settings;
        }
        /// <summary>
        /// No connection is made until the first read or write, so LogsConnection and Database only
        /// need to be valid by then.
        /// </summary>
        public IMongoClient Client => _client ?? (_client = new MongoClient(Settings.LogsConnection));
        public IMongoDatabase Database => _database ?? (_database = Client.GetDatabase(Settings.Database));

        public IMongoCollection<EAnswerLog> ALogs => this.Database.GetCollection<EAnswerLog>("AnswerLogs");
        public IMongoCollection<ESessionLog> SLogs => this.Database.GetCollection<ESessionLog>("SessionLogs");
        

        public void SessionLog(ESessionLog log)
        {
            try
            {
                if (Settings.LogsEnable)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // The id is set inside the task, so log._id may still be unset when
                        // SessionLog returns.
                        log._id = MongoDB.Bson.ObjectId.GenerateNewId();
                        this.SLogs.InsertOne(log);
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "IExamLogger.SessionLog");
            }
        }
        public void AnswerLog(EAnswerLog log)
        {
            try
            {
                if (Settings.LogsEnable)
                {
                    Task.Factory.StartNew(() =>
                    {
                        log._id = MongoDB.Bson.ObjectId.GenerateNewId();
                        this.ALogs.InsertOne(log);
                    });
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "IExamLogger.AnswerLog");
            }
        }

        /// <summary>
        /// Returns a deferred LINQ query. The filter is sent to the server each time the result is
        /// enumerated, not once when this method is called.
        /// </summary>
        public IEnumerable<ESessionLog> SessionLogs(int SessionId)
        {
            return this.SLogs.AsQueryable().Where(t => t.SessionId == SessionId);
        }
        public IEnumerable<EAnswerLog> AnswerLogs(int SessionId)
        {
            return this.ALogs.AsQueryable().Where(t => t.SessionId == SessionId);
        }
    }
}
