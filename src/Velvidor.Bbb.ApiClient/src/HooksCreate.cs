/*
 * Declares the hook-creation request, which returns Hook data built from HooksCreateParameter
 * values.
 */
using RestSharp;
using Velvidor;

namespace Velvidor.Bbb.ApiClient
{
    public class HooksCreate : BbbData<Hook, HooksCreateParameter>
    {
        public HooksCreate()
        {
            Name = "velvidor.bbb.hookcreate";
        }
    }
}
