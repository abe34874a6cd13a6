/*
 * Finds a company either synchronously by host and client host or asynchronously by host and
 * numeric client id, and loads a typed option for a company id.
 */
using System.Threading.Tasks;

namespace Velvidor
{
    public interface ITenancyService
    {
        CompanyModel CompanyFind(string host, string clienthost);
        Task<CompanyModel> CompanyFindAsync(string host, int clientid);
        T OptionsLoad<T>(T instance, int CompanyId, AppConfiguration config) where T : TenancyOption;
    }
}
