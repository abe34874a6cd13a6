/*
 * An IResourceService that does nothing: adding keys has no effect, and Resources returns a new
 * empty dictionary for any prefix.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Velvidor.Extensions.Localization;

namespace Velvidor.Data
{
    public class EmptyResourceService : IResourceService
    {
        public EmptyResourceService()
        {

        }

        /// <summary>
        /// Forwards to the four-argument overload with context "Auto" and a null location.
        /// </summary>
        public void Addkey(string prefix, string key)
        {
            Addkey("Auto", null, prefix, key);
        }

        public void Addkey(string context, string location, string prefix, string key)
        {
        }

        public Dictionary<string, string> Resources(string prefix)
        {
            return new Dictionary<string, string>();
        }
    }
}
