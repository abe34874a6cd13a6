/*
 * Plain settable properties with defaults only for the instance key, the company key prefix, the
 * four telemetry flags and the data protection type; every other string and array starts null,
 * every other bool false and ClientId zero.
 */
namespace Velvidor
{
    public class AppConfiguration
    {
        public string InstanceKey { get; set; } = "velvidor";
        /// <summary>Hashed before a company id into the key of its public live page; set a value of your own.</summary>
        public string CompanyKeyPrefix { get; set; } = "velvidor_company_";
        /// <summary>
        /// All four telemetry flags default to true, so each one has to be set to false explicitly.
        /// </summary>
        public bool UseTelemetry { get; set; } = true;
        public bool TelemetryReferrer { get; set; } = true;
        public bool TelemetryUserAgent { get; set; } = true;
        public bool TelemetryApp { get; set; } = true;

        public bool AuthorityDev { get; set; }
        public string AuthorityUrl { get; set; }
        public string Authority { get; set; }
        public string HealthEndpoint { get; set; }
        public string Name { get; set; }
        public string DefaultUrl { get; set; }
        /// <summary>
        /// ClientId is an int, like the client id that ITenancyService.CompanyFindAsync takes,
        /// while ClientHost is a string, like the clienthost of CompanyFind.
        /// </summary>
        public int ClientId { get; set; }
        public string ClientKey { get; set; }
        public string ClientHost { get; set; }
        public string ClientSecret { get; set; }
        public string[] Scopes { get; set; }
        public string ResourcesPath { get; set; }
        public string FilesPath { get; set; }
        public string[] AllowCps { get; set; }
        public bool MessageShow { get; set; }
        public string MessageTitle { get; set; }
        public string MessageBody { get; set; }

        /// <summary>
        /// The only data protection setting with a default; DataProtectionPath starts null.
        /// </summary>
        public string DataProtectionType { get; set; } = "FileSystem";
        public string DataProtectionPath { get; set; }
    }
}
