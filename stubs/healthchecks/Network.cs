// Stand-in for AspNetCore.HealthChecks.Network (not served): the TLS certificate check and the SMTP sign-in check.
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using HealthChecks.Network;
using HealthChecks.Network.Core;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace HealthChecks.Network.Core
{
    /// <summary>
    /// Only SSL exists in this stub; the real enum also has other connection types, such as TLS and
    /// PLAIN.
    /// </summary>
    public enum SmtpConnectionType { SSL }
}

namespace HealthChecks.Network
{
    /// <summary>Hosts whose certificate must have more than checkLeftDays left.</summary>
    public class SslHealthCheckOptions
    {
        internal readonly List<(string Host, int Port, int CheckLeftDays)> Hosts = new();
        public SslHealthCheckOptions AddHost(string host, int port = 443, int checkLeftDays = 60) { Hosts.Add((host, port, checkLeftDays)); return this; }
    }

    public class SslHealthCheck(SslHealthCheckOptions options) : IHealthCheck
    {
        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            var errors = new List<string>();
            foreach (var (host, port, left) in options.Hosts)
            {
                try
                {
                    using var tcp = new TcpClient();
                    await tcp.ConnectAsync(host, port, cancellationToken);
                    X509Certificate2 certificate = null;
                    var policy = SslPolicyErrors.None;
                    using var ssl = new SslStream(tcp.GetStream(), false, (_, c, _, e) => { certificate = c == null ? null : new X509Certificate2(c); policy = e; return true; });
                    await ssl.AuthenticateAsClientAsync(new SslClientAuthenticationOptions { TargetHost = host }, cancellationToken);
                    if (policy != SslPolicyErrors.None) errors.Add($"Ssl certificate error {policy} for host {host}");
                    else if ((certificate.NotAfter - DateTime.Now).TotalDays < left) errors.Add($"Ssl certificate for host {host} expires in {(int)(certificate.NotAfter - DateTime.Now).TotalDays} days");
                }
                catch (Exception ex) { errors.Add($"{host}:{port}: {ex.Message}"); }
            }
            return errors.Count == 0 ? HealthCheckResult.Healthy() : new HealthCheckResult(context.Registration.FailureStatus, string.Join("; ", errors));
        }
    }

    /// <summary>The mail server to reach, and the account that must be able to sign in (AUTH LOGIN).</summary>
    public class SmtpHealthCheckOptions
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public SmtpConnectionType ConnectionType { get; set; }
        public bool AllowInvalidRemoteCertificates { get; set; }
        internal (string User, string Password)? Account;
        public void LoginWith(string userName, string password) => Account = (userName, password);
    }

    /// <summary>Talks SMTP over SSL to the server: greeting, EHLO, AUTH LOGIN when an account is given, QUIT.</summary>
    public class SmtpHealthCheck(SmtpHealthCheckOptions options) : IHealthCheck
    {
        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            try
            {
                using var tcp = new TcpClient();
                await tcp.ConnectAsync(options.Host, options.Port, cancellationToken);
                // The connection type is ignored: TLS is always negotiated right after connecting,
                // so the real check's STARTTLS and plain modes are not available here.
                var stream = new SslStream(tcp.GetStream(), false, (_, _, _, e) => options.AllowInvalidRemoteCertificates || e == SslPolicyErrors.None);
                await stream.AuthenticateAsClientAsync(new SslClientAuthenticationOptions { TargetHost = options.Host }, cancellationToken);
                var reader = new StreamReader(stream, Encoding.ASCII);
                async Task<string> Reply()
                {
                    string line;
                    do line = await reader.ReadLineAsync(cancellationToken); while (line != null && line.Length > 3 && line[3] == '-');
                    return line ?? "";
                }
                async Task<string> Send(string command)
                {
                    await stream.WriteAsync(Encoding.ASCII.GetBytes(command + "\r\n"), cancellationToken);
                    return await Reply();
                }
                var ok = (await Reply()).StartsWith("220") && (await Send("EHLO " + Environment.MachineName)).StartsWith("250");
                if (ok && options.Account is (var user, var password))
                {
                    string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? ""));
                    ok = (await Send("AUTH LOGIN")).StartsWith("334") && (await Send(B64(user))).StartsWith("334") && (await Send(B64(password))).StartsWith("235");
                }
                await Send("QUIT");
                return ok ? HealthCheckResult.Healthy() : new HealthCheckResult(context.Registration.FailureStatus, $"Smtp server {options.Host}:{options.Port} did not accept the connection or the login");
            }
            catch (Exception ex)
            {
                return new HealthCheckResult(context.Registration.FailureStatus, exception: ex);
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class NetworkHealthCheckBuilderExtensions
    {
        public static IHealthChecksBuilder AddSslHealthCheck(this IHealthChecksBuilder builder, Action<SslHealthCheckOptions> setup,
            string name = "ssl", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
        {
            var options = new SslHealthCheckOptions();
            setup?.Invoke(options);
            return builder.Add(new HealthCheckRegistration(name ?? "ssl", _ => new SslHealthCheck(options), failureStatus, tags, timeout));
        }

        public static IHealthChecksBuilder AddSmtpHealthCheck(this IHealthChecksBuilder builder, Action<SmtpHealthCheckOptions> setup,
            string name = "smtp", HealthStatus? failureStatus = null, IEnumerable<string> tags = null, TimeSpan? timeout = null)
        {
            var options = new SmtpHealthCheckOptions();
            setup?.Invoke(options);
            return builder.Add(new HealthCheckRegistration(name ?? "smtp", _ => new SmtpHealthCheck(options), failureStatus, tags, timeout));
        }
    }
}
