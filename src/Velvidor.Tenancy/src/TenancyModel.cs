/*
 * The company record is itself a TenancyOption, so it fits wherever an option is expected; its
 * Name is fixed as "Company" and IsClientBase is false.
 */
namespace Velvidor
{
    public class TenancyModel : TenancyOption
    {
        public override string Name => "Company";
        public override bool IsClientBase => false;

        public int CustomerId { get; set; }
        /// <summary>
        /// ResellerId is nullable, unlike the other ids, so a company can have none.
        /// </summary>
        public int? ResellerId { get; set; }
        public int Template { get; set; }
        public int UserId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyKey { get; set; }
        public string Email { get; set; }
        public string Host { get; set; }
        public string Url { get; set; }
    }
}
