/*
 * Holds one tenant client's URLs, identity settings and OIDC scopes as a tenancy option named
 * "Client" that reports itself as client based. Its CdnUrl is the base that the picture helpers
 * put in front of default avatar paths.
 */
namespace Velvidor;

public class ClientOptions : TenancyOption, IClientOptions
{
    public override string Name
    {
        get { return "Client"; }
    }
    public override bool IsClientBase
    {
        get
        {
            return true;
        }
    }

    public int Id { get; set; }
    public string PortalUrl { get; set; }
    public string Authority { get; set; }
    public string ApiUrl { get; set; }
    public string AppUrl { get; set; }
    public string CdnUrl { get; set; }
    public string ClientName { get; set; }
    public string ClientId { get; set; }
    public string ClientIcon { get; set; }
    public string ClientSecret { get; set; }
    public string OidcResponseType { get; set; }
    public string[] Scopes { get; set; }
}
