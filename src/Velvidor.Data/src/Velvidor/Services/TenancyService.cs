/*
 * Resolves which company a request host belongs to and loads that company's stored settings onto
 * option objects. Company lookup matches Host rows by host name, with a retry that strips a
 * client-name prefix. Settings are CompanySetting rows filtered by company and group key, where an
 * option object's Name serves as the group key. OptionsBind copies these strings onto same-named
 * properties by type conversion. OptionsLoad sends names listed in CustomKeys to OptionsLoadCustom
 * unless customCheck is false, which ClientFind uses to bind settings before overlaying client
 * records.
 */
using System.Reflection;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Velvidor.Data;

namespace Velvidor.Services;

public partial class TenancyService : ITenancyService
{
    private readonly TDb Db;
    private readonly ILogger Logger;
    /// <summary>
    /// Option names that OptionsLoad routes to OptionsLoadCustom instead of plain binding.
    /// </summary>
    public string[] CustomKeys = new[] { "Client", "Menu" };

    public TenancyService(TDb db, ILogger<TenancyService> logger)
    {
        Db = db;
        Logger = logger;
    }

    public async Task<CompanyModel> CompanyFindAsync(string host, int clientid)
    {
        var h = await Db.Host.FirstOrDefaultAsync(h => h.HostName == host);
        if (h == null)
        {
            // The client is matched on its Id column, not ClientId.
            Client client = Db.Client.FirstOrDefault(t => t.Id == clientid);
            if (client != null)
            {
                // Example: with ClientName "app", host "app.x.y" is retried as "x.y". Replace
                // strips every occurrence of the name plus dot, not only a leading one.
                h = await Db.Host.FirstOrDefaultAsync(h => h.HostName == host.Replace(client.ClientName + ".", ""));
            }
        }

        if (h != null)
        {
            var company = Db.Company.AsNoTracking().FirstOrDefault(t => t.CompanyId == h.CompanyId);
            // Host holds the host as requested, even when the match came from the stripped form,
            // while Url comes from the company record.
            return new CompanyModel()
            {
                CompanyId = company.CompanyId,
                CompanyName = company.CompanyName,
                CompanyKey = company.CompanyKey,
                Email = company.Email,
                Host = host,
                UserId = company.UserId,
                Template = company.Template,
                Url = company.Host
            };
        }

        return null;
    }

    public CompanyModel CompanyFind(string clientHost, string clientname)
    {
        string host = clientHost.Replace(clientname + ".", "");
        // One query accepts either the stripped or the full host, so no second lookup is needed.
        // If both match different rows, which one comes back is not fixed.
        var h = Db.Host.FirstOrDefault(h => h.HostName == host || h.HostName == clientHost);
        if (h != null)
        {
            var company = Db.Company.AsNoTracking().FirstOrDefault(t => t.CompanyId == h.CompanyId);
            // Unlike CompanyFindAsync, Host here is the stripped host.
            return new CompanyModel()
            {
                CompanyId = company.CompanyId,
                CompanyName = company.CompanyName,
                CompanyKey = company.CompanyKey,
                Email = company.Email,
                Host = host,
                UserId = company.UserId,
                Template = company.Template,
                Url = company.Host
            };
        }
        else
        {
            Logger.LogWarning("tenancyservice.company.notfound:{0}-{1}", clientHost, clientname);
        }

        return null;
    }


    public async Task<Dictionary<string, string>> Settings(int CompanyId, string groupKey)
    {
        // The query runs synchronously and is wrapped in a completed task. ToDictionary throws if
        // two rows in the group share a SettingKey.
        return await Task.FromResult(Db.CompanySetting.AsNoTracking()
            .Where(t => t.CompanyId == CompanyId && t.GroupKey == groupKey)
            .ToDictionary(k => k.SettingKey, v => v.SettingValue));
    }


    public TOptions OptionsLoad<TOptions>(TOptions instance, int CompanyId, AppConfiguration config)
        where TOptions : TenancyOption
    {
        return OptionsLoad(instance, CompanyId, config, true);
    }

    public T OptionsLoad<T>(T instance, int CompanyId, AppConfiguration config, bool customCheck) where T : TenancyOption
    {
        // Passing customCheck as false skips the custom path. ClientFind relies on this so its own
        // settings load does not re-enter client handling.
        if (customCheck && CustomKeys.Contains(instance.Name))
        {
            return OptionsLoadCustom(instance, CompanyId, config);
        }

        OptionsBind(CompanyId, instance);

        return instance;
    }

    public void OptionsBind<TOptions>(TOptions o, Dictionary<string, string> values) where TOptions : TenancyOption
    {
        try
        {
            // Properties come from the compile-time TOptions, so properties declared only on a
            // derived runtime type are not bound.
            var props = typeof(TOptions).GetProperties();
            foreach (var propertyInfo in props)
            {
                try
                {
                    // Keys must match property names exactly, using the dictionary's comparer,
                    // which is case-sensitive for dictionaries built by ToDictionary in this file.
                    if (values.ContainsKey(propertyInfo.Name))
                    {
                        var str = values[propertyInfo.Name];
                        if (str != null)
                        {
                            //Nullable properties have to be converted differently
                            var nullableUnderlyingType = Nullable.GetUnderlyingType(propertyInfo.PropertyType);
                            // Convert.ChangeType cannot target Nullable<T> directly, so the
                            // underlying type is used instead. For example, "5" for an int?
                            // property becomes the int 5.
                            if (nullableUnderlyingType != null)
                            {
                                if (str != null)
                                {
                                    var safeValue = Convert.ChangeType(str, nullableUnderlyingType);
                                    propertyInfo.SetValue(o, safeValue);
                                }
                            }
                            else
                            {
                                //Cast the value and set the property
                                var safeValue = Convert.ChangeType(str, propertyInfo.PropertyType);
                                // A conversion or setter failure is swallowed by the catch below,
                                // so that property keeps its current value and the loop moves on
                                // to the next one.
                                propertyInfo.SetValue(o, safeValue);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        catch (Exception)
        {
        }
    }

    public void OptionsBind<TOptions>(int CompanyId, TOptions options) where TOptions : TenancyOption
    {
        // CompanyId is set before binding, so a setting named CompanyId in the group would
        // overwrite it.
        options.CompanyId = CompanyId;
        var values = Db.CompanySetting.AsNoTracking()
            .Where(t => t.CompanyId == CompanyId && t.GroupKey == options.Name)
            .ToDictionary(k => k.SettingKey, v => v.SettingValue);
        OptionsBind(options, values);
    }

    public ClientOptions ClientFind(int CompanyId, AppConfiguration config, ClientOptions dOptions)
    {
        // Client and Clients are joined on ClientId and filtered by config.ClientId against
        // Client.Id. Scopes are taken from the joined Clients row.
        var all = from c in Db.Client.AsNoTracking()
            join cs in Db.Clients.AsNoTracking() on c.ClientId equals cs.ClientId
            where c.Id == config.ClientId
            select new ClientOptions()
            {
                Id = c.Id,
                ClientId = c.ClientId,
                ClientName = c.ClientName,
                ClientIcon = c.Icon,
                AppUrl = c.Url,
                Scopes = cs.ClientScopes.Select(t => t.Scope).ToArray(),
                Authority = dOptions.Authority,
                ApiUrl = dOptions.ApiUrl,
                CdnUrl = dOptions.CdnUrl,
                PortalUrl = dOptions.PortalUrl,
                OidcResponseType = dOptions.OidcResponseType,
                ClientSecret = dOptions.ClientSecret,
            };
        // Returns null when no client matches.
        return all.FirstOrDefault();
    }

    public ClientOptions ClientFind(int CompanyId, AppConfiguration config)
    {
        ClientOptions client = new ClientOptions();
        // Company settings are bound first, so the query can use them as defaults.
        OptionsLoad(client, CompanyId, config, false);
        return ClientFind(CompanyId, config, client);
    }

    public MenuOptions MenuFind(int CompanyId, AppConfiguration config)
    {
        // Built only from configuration, without a database lookup.
        return new MenuOptions()
        {
            Id = config.ClientId,
            ClientId = config.ClientKey,
            ClientName = config.Name
        };
    }
}
