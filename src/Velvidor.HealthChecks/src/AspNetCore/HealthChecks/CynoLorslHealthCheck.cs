/*
 * Health check that connects to each configured host over TCP, completes a TLS handshake and
 * grades the server certificate by its policy errors and its days to expiry. The options are
 * filled through chained AddHost calls. Each host is graded on its own, the overall status is the
 * worst one found, and the days left for each host are returned in the result data.
 */
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Velvidor.AspNetCore.HealthChecks;

/// <summary>Hosts whose TLS certificate is checked, with the days left below which it is degraded or unhealthy.</summary>
public class CynoLorslHealthCheckOptions
{
    public List<(string Host, int Port, int DegradedDays, int UnhealthyDays)> Hosts { get; } = new();

    public CynoLorslHealthCheckOptions AddHost(string host, int port = 443, int degradedDays = 30, int unhealthyDays = 7)
    {
        Hosts.Add((host, port, degradedDays, unhealthyDays));
        return this;
    }
}

/// <summary>
/// Opens a TLS connection to each host and reads its certificate: unhealthy when it is invalid, cannot be
/// reached or has fewer than UnhealthyDays left, degraded when it has fewer than DegradedDays left.
/// </summary>
public class CynoLorslHealthCheck(CynoLorslHealthCheckOptions options) : IHealthCheck
{
    public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
    {
        var status = HealthStatus.Healthy;
        var notes = new List<string>();
        var data = new Dictionary<string, object>();
        foreach (var (host, port, degradedDays, unhealthyDays) in options.Hosts)
        {
            var found = HealthStatus.Healthy;
            try
            {
                using var tcp = new TcpClient();
                await tcp.ConnectAsync(host, port, cancellationToken);
                X509Certificate2 certificate = null;
                var errors = SslPolicyErrors.None;
                using var ssl = new SslStream(tcp.GetStream(), false, (_, cert, _, e) =>
                {
                    certificate = cert == null ? null : new X509Certificate2(cert);
                    errors = e;
                    // Accepting every certificate lets the handshake finish even on policy errors,
                    // so the captured certificate and errors can be graded below instead of
                    // AuthenticateAsClientAsync throwing.
                    return true;
                });
                await ssl.AuthenticateAsClientAsync(new SslClientAuthenticationOptions { TargetHost = host }, cancellationToken);
                // Truncates toward zero, so 6.9 days left becomes 6. With the default thresholds
                // (30, 7) that is Unhealthy, while 20 days left is Degraded.
                var daysLeft = (int)(certificate.NotAfter - DateTime.Now).TotalDays;
                // Keyed by host only, so a host added with two ports keeps the later port's value.
                data[host] = daysLeft;
                found = errors != SslPolicyErrors.None || daysLeft < unhealthyDays ? HealthStatus.Unhealthy
                    : daysLeft < degradedDays ? HealthStatus.Degraded : HealthStatus.Healthy;
                if (found != HealthStatus.Healthy)
                    notes.Add(errors != SslPolicyErrors.None ? $"{host}: certificate error {errors}" : $"{host}: certificate expires in {daysLeft} days");
            }
            catch (Exception ex)
            {
                // Any exception, such as a refused connection or a failed handshake, marks this
                // host Unhealthy and records its message.
                found = HealthStatus.Unhealthy;
                notes.Add($"{host}:{port}: {ex.Message}");
            }
            // HealthStatus orders Unhealthy < Degraded < Healthy, so this keeps the worst status
            // seen.
            if (found < status) status = found;
        }
        // Unhealthy is reported as the registration's FailureStatus, which can be configured to a
        // milder level.
        if (status == HealthStatus.Unhealthy) status = context.Registration.FailureStatus;
        return new HealthCheckResult(status, notes.Count == 0 ? null : string.Join("; ", notes), null, data);
    }
}
