/*
 * Per-tenant portal settings, registered under the tenancy name "Portal" and marked as not
 * client-based. They cover contact details, portal switches, reCAPTCHA and the admin URL.
 */
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Services.Portal
{
    public class PortalOptions :TenancyOption
    {
        public override string Name => "Portal";
        public override bool IsClientBase => false;    

        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Address { get; set; }
        public string MapLink { get; set; }        
        public string Email { get; set; }
        public string WHours { get; set; }
        public bool Enable { get; set; }
        public bool Redirect { get; set; }
        public bool RecaptchaUse { get; set; }
        public string RecaptchaKey { get; set; }        
        public string AdminUrl { get; set; }
        public bool EnableResx { get; set; }
      
        /// <summary>
        /// Defaults are an empty phone, a placeholder email and address, and the portal enabled
        /// with redirect on. Fax, MapLink and the other strings stay null, and RecaptchaUse stays
        /// false.
        /// </summary>
        public PortalOptions() :base(){
                Phone = "";
                Email = "info@company.example";
                Address = "Velvidor";
                Enable = true;
                Redirect = true;                
        }
    }
}
