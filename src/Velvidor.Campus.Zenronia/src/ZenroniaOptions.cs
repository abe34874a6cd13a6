/*
 * Wider Zenronia settings under the same Name as the login options, holding API, service and login
 * addresses, a username and password, and a Year and Term.
 */
namespace Velvidor
{
    public class ZenroniaOptions : TenancyOption
    {
        public override string Name => "Zenronia";
        public override bool IsClientBase => false;
        public string ApiUrl { get; set; }
        public string LoginUrl { get; set; }
        public string LoginPath { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string ServiceUrl { get; set; }
        public int Year { get; set; }
        public int Term { get; set; }


    }
}
