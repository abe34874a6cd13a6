/*
 * Reports the folder Healthy only if a file can be written into it and deleted again, using a new
 * GUID file name on each run. Any exception from either step, such as a missing folder or denied
 * access, becomes an Unhealthy result with no description.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;

namespace Velvidor.AspNetCore.HealthChecks
{
    public class VerifyWritePermissionsHealthCheck : IHealthCheck
    {
        private readonly string _folder;

        public VerifyWritePermissionsHealthCheck(string folder)
        {
            _folder = folder;
        }

        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            try
            {
                // Try to create and delete a temp file instead of only checking folder existence
                var testFile = Path.Combine(_folder, $"{Guid.NewGuid()}.txt");
                File.WriteAllText(testFile, "Test from health check");
                File.Delete(testFile);

                return Task.FromResult(HealthCheckResult.Healthy());
            }
            catch
            {
                return Task.FromResult(HealthCheckResult.Unhealthy());
            }
        }
    }
}
