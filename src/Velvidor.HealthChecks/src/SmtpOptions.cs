namespace Velvidor;

/// <summary>The mail server of a tenant ("Smtp"): host, port and the account that signs in.</summary>
public class SmtpOptions : TenancyOption
{
    public override string Name => "Smtp";
    public override bool IsClientBase => false;

    public string Host { get; set; }
    public int Port { get; set; }
    public string User { get; set; }
    public string Password { get; set; }
}
