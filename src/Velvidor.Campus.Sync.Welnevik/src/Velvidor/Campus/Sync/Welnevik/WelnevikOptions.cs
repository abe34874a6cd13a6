/*
 * Connection settings for this integration: the API base URL and the credentials sent in the
 * password-grant token request.
 */
namespace Velvidor.Campus.Sync.Welnevik
{
    public class WelnevikOptions : TenancyOption
    {
        public override string Name => "Welnevik";
        public override bool IsClientBase => false;

        public string ApiUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public int CompanyKey { get; set; }
    }
}
