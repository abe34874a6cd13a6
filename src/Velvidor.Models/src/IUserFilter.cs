/*
 * Read-only company, user and role ids plus the units-all flag.
 */
namespace Velvidor
{
    public interface IUserFilter
    {
        int? CompanyId { get; }
        int? UserId { get; }
        int RoleId { get; }
        bool UnitsAll { get; }
    }
}
