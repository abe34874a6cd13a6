namespace Velvidor.Campus.Sync.Pritavik;

/// <summary>Settings group "Pritavik": the SOAP endpoint, its account and the year/term used when a call names none.</summary>
public class PritavikOptions : TenancyOption
{
    public override string Name => "Pritavik";
    public override bool IsClientBase => false;

    public string ApiUrl { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public int DefaultYear { get; set; }
    public int DefaultTerm { get; set; }
}
