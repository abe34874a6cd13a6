using System.Net;

namespace Velvidor.Tests.BbbApiV3;

[Collection(nameof(ApiV3Collection))]
public class ApiV3StartTests(ApiV3Host host)
{
    [Fact]
    public async Task Start_ServesV3WithToken_AndRegistersTheWorkers()
    {
        var response = await host.CreateAuthorizedClient().GetAsync("/Settings/Settings2");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal(["MetricWorker", "RecordingWorker", "ScanWorker"], host.Workers.Order());
    }

    [Fact]
    public async Task V3Endpoint_WithoutToken_Is401()
    {
        var response = await host.CreateClient().GetAsync("/Settings/Settings2");
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }
}
