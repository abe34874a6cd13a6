/*
 * CompanyModel adds no members of its own and inherits everything from TenancyModel.
 */
namespace Velvidor
{
    public class CompanyModel : TenancyModel
    {
    }
}
