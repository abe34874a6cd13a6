namespace Velvidor.DependencyInjection
{
    /// <summary>Anything that holds the service provider of its scope.</summary>
    public interface IServiceProviderAccessor
    {
        IServiceProvider ServiceProvider { get; }
    }
}

namespace Velvidor.Clients
{
    /// <summary>This program's client at the sign-in service, from the "CurrentClient" section.</summary>
    public class CurrentClientOptions
    {
        public string Id { get; set; }
        public string Secret { get; set; }
    }
}
