namespace Velvidor.Bbb
{
    /// <summary>The server as it describes itself.</summary>
    public class ServerInfo : ServerView
    {
    }

    /// <summary>The server's details as the API returns them.</summary>
    public class ServerDetails : ServerInfo
    {
        public ServerMetricView Metrics { get; set; }
    }
}
