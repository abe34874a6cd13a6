namespace Velvidor
{
    /// <summary>Tenant settings of virtual classes on providers other than BBB (Perculus3).</summary>
    public class VClassOptions : TenancyOption
    {
        public override string Name => "VClass";
        public override bool IsClientBase => false;

        public bool AlwaysLive { get; set; }
        public bool StudentWait { get; set; } = true;
        public int BeforeStartTime { get; set; }
        public int AfterEndTime { get; set; }
    }
}
