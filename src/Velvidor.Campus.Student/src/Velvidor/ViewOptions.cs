namespace Velvidor
{
    /// <summary>Per-tenant site texts ("Info"), injected into every view as Info; the footer shows Copyright.</summary>
    public class InfoOptions : TenancyOption
    {
        public override string Name => "Info";
        public override bool IsClientBase => false;
        public string Copyright { get; set; }
    }

    /// <summary>Per-tenant layout settings ("Layout"), injected into every view as LayoutOptions.</summary>
    public class LayoutOptions : TenancyOption
    {
        public override string Name => "Layout";
        public override bool IsClientBase => false;
    }
}
