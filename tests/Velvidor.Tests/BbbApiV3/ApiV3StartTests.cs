using System.Net;

namespace Velvidor.Tests.BbbApiV3;

[Collection(nameof(ApiV3Collection))]
public class ApiV3StartTests(ApiV3Host host)
{
    [Fact]
    public async Task Start_InitialisesModuleTreeInDependencyOrder_AndServesV3WithToken()
    {
        var response = await host.CreateAuthorizedClient().GetAsync("/Settings/Settings2");
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);

        var steps = host.Logs.Where(l => l.StartsWith("Module ")).Select(l => l["Module ".Length..]).ToList();
        var modules = new Dictionary<Type, string>();
        void Walk(Type type)
        {
            if (modules.TryAdd(type, ((VelvidorModule)Activator.CreateInstance(type)).Name))
                foreach (var dependency in type.GetCustomAttributes(typeof(DependsOnAttribute), false).Cast<DependsOnAttribute>().SelectMany(a => a.Types)) Walk(dependency);
        }
        Walk(typeof(VelvidorBbbApiV3));
        foreach (var phase in new[] { "PreServices", "Services", "OnInit" })
        {
            var names = steps.Where(s => s.EndsWith(": " + phase)).Select(s => s[..s.IndexOf(':')]).ToList();
            Assert.Equal(modules.Values.OrderBy(n => n), names.OrderBy(n => n));
            foreach (var (type, name) in modules)
                foreach (var dependency in type.GetCustomAttributes(typeof(DependsOnAttribute), false).Cast<DependsOnAttribute>().SelectMany(a => a.Types))
                    Assert.True(names.IndexOf(modules[dependency]) < names.IndexOf(name), $"{modules[dependency]} before {name} in {phase}");
        }
        Assert.True(steps.FindLastIndex(s => s.EndsWith(": PreServices")) < steps.FindIndex(s => s.EndsWith(": Services")));
        Assert.Equal(["MetricWorker", "RecordingWorker", "ScanWorker"], host.Workers.Order());
    }

    [Fact]
    public async Task V3Endpoint_WithoutToken_Is401()
    {
        var response = await host.CreateClient().GetAsync("/Settings/Settings2");
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }
}
