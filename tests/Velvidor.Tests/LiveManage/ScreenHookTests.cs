/*
 * Drives the hook screens with a signed-in client and checks their effect on LiveDb and on BBB
 * behind the agent. Creating a hook stores its id on server 1 and lists it with the company's
 * callback address, and destroying it clears both. The callback address itself must answer a
 * posted event without sign-in. The settings test posts an empty form to /Index and checks only
 * for an OK answer.
 */
using System.Net;
using static Velvidor.Tests.LiveManage.ScreenHost;

namespace Velvidor.Tests.LiveManage;

/// <summary>The hook screens: Create and Destroy on BBB with the company's callback address, List, and BBB's EventCall; Settings and Performance.</summary>
[Collection(nameof(ScreenCollection))]
public class ScreenHookTests(ScreenHost host)
{
    [Fact]
    public async Task A_hook_is_created_on_BBB_with_the_settings_callback_listed_and_destroyed_and_events_are_taken()
    {
        var client = await host.SignInAsync();
        // The callback comes from the Bbb HooksCallbackUrl company setting, so the listed hook
        // must carry exactly that value.
        var callback = host.Campus(db => db.CompanySetting.Single(s => s.GroupKey == "Bbb" && s.SettingKey == "HooksCallbackUrl").SettingValue);
        var created = await client.GetAsync("/Hook/Create?ServerId=1");
        Assert.Equal("/Hook/List?ServerId=1", created.Headers.Location?.OriginalString);
        var hookId = host.Live(db => db.Server.Single(s => s.ServerId == 1).HookId);
        Assert.NotNull(hookId);
        var list = await (await client.GetAsync("/Hook/List?ServerId=1")).Content.ReadAsStringAsync();
        Assert.Contains($"\"hookID\":\"{hookId}\"", list);
        Assert.Contains($"\"callbackURL\":\"{callback}\"", list);

        Assert.Equal("/Hook/List?ServerId=1", (await client.GetAsync("/Hook/Destroy?ServerId=1")).Headers.Location?.OriginalString);
        Assert.Null(host.Live(db => db.Server.Single(s => s.ServerId == 1).HookId));
        Assert.DoesNotContain("hookID", await (await client.GetAsync("/Hook/List?ServerId=1")).Content.ReadAsStringAsync());

        // The callback is posted by path: the host prefix in the setting is removed so the test
        // client's own base address is used.
        var call = await host.Client().PostAsync(callback.Replace("https://127.0.0.1:5101", ""), new FormUrlEncodedContent(new Dictionary<string, string>
            { ["domain"] = "bbb-1", ["event"] = "[{\"data\":{\"type\":\"event\",\"id\":\"meeting-created\",\"attributes\":{}}}]", ["timestamp"] = "1700000000000" }));
        Assert.Equal(HttpStatusCode.OK, call.StatusCode);
    }

    [Fact]
    public async Task Settings_and_performance_screens_are_shown()
    {
        var client = await host.SignInAsync();
        Assert.Contains("<form method=\"post\" action=\"/Index\">", await Page(client, "/Settings/Index"));
        Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Index", new FormUrlEncodedContent([]))).StatusCode);
        Assert.Contains("Performans", await Page(client, "/Performance/Index"));
    }
}
