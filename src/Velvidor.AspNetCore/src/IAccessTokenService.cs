/*
 * Contract for getting an access token asynchronously.
 */
using System.Threading.Tasks;

namespace Velvidor
{
    public interface IAccessTokenService
    {
        public Task<string> GetAccessTokenAsync();
    }
}
