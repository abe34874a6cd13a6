/*
 * Settings for the Zenronia login option; LoginUrl becomes the base address of each login request.
 */
namespace Velvidor
{
    public class ZenroniaLoginOptions : TenancyOption
    {
        public override string Name => "Zenronia";
        public override bool IsClientBase => false;
        public bool LoginEnable { get; set; }
        public string LoginUrl { get; set; }
        public string LoginPath { get; set; }
    }
}
