/*
 * Holds MongoDB connection values: a connection string, a server, a port number and a database
 * name.
 */
namespace Velvidor.Bbb.Entity
{
    public class MongoSettings
    {
        public string Connection { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public string Database { get; set; }
    }
}
