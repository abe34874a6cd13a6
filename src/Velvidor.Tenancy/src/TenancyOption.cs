/*
 * Base for every option type; it carries the owning company id, and each concrete subtype must
 * supply a fixed Name and IsClientBase flag.
 */
namespace Velvidor
{
    public abstract class TenancyOption
    {
        public int CompanyId { get; set; }
        public abstract string Name { get; }
        public abstract bool IsClientBase { get; }
    }
}
