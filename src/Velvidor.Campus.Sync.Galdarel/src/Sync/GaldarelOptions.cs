/*
 * Options for the Galdarel tenancy: a fixed name, not client based, plus the API URL and login
 * credentials.
 */
using Velvidor;

namespace Velvidor.Campus.Sync
{
    public class GaldarelOptions : TenancyOption
    {
        public override string Name => "Galdarel";

        public override bool IsClientBase => false;

        public string ApiUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
