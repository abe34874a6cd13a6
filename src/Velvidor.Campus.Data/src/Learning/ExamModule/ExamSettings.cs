/*
 * Holds the exam logging configuration: the database name, the log provider and connection string,
 * and a switch that turns log writes on or off.
 */
namespace Velvidor.Learning.ExamModule
{
    public class ExamSettings
    {
        public string Database { get; set; }
        public string LogsProvider { get; set; }
        public string LogsConnection { get; set; }
        public bool LogsEnable { get; set; }
    }
}
