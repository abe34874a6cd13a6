using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvidor.Bbb
{
    /// <summary>The query parameters of one API call.</summary>
    public abstract class ApiParameter
    {
        protected Dictionary<string, string> Parameters { get; }

        public ApiParameter() : this(null)
        {
        }

        public ApiParameter(Dictionary<string, string> prms)
        {
            Parameters = prms ?? new Dictionary<string, string>();
        }

        /// <summary>Adds the parameter object's own values through Add.</summary>
        public abstract void LoadParameters();

        /// <summary>Sets one parameter; null leaves it out, true and false are sent in lower case.</summary>
        public void Add(string key, object value)
        {
            if (value != null) Parameters[key] = value is bool b ? (b ? "true" : "false") : value.ToString();
        }

        /// <summary>The URL-encoded query string (without '?').</summary>
        public string CreateUrl()
        {
            LoadParameters();
            return string.Join("&", Parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
        }
    }
}
