/*
 * Contract for a client's identity values and a host-specific data-seeding step.
 */
namespace Velvidor.Campus;

public interface IClientSeed
{
    int ClientId { get; }
    string ClientKey { get; }
    string ClientName { get; }
    string ClientTitle { get; }

    void SeedData(string host);
}
