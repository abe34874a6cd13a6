/*
 * Shared constant strings for API route prefixes and the script nonce key.
 */
namespace Velvidor.AspNetCore
{
    public static class VelvidorAspNetCoreConsts
    {
        public const string DefaultApiPrefix = "api";

        public const string DefaultIntegrationServiceApiPrefix = "integration-api";

        public const string ScriptNonceKey = "ScriptNonce";
    }
}
