namespace Velvidor
{
    /// <summary>Sign-in settings of a company (options group "Login"): LoginFormat is appended to a user's UName.</summary>
    public class LoginOptions : TenancyOption
    {
        public override string Name => "Login";
        public override bool IsClientBase => false;
        public string LoginFormat { get; set; }
    }
}
