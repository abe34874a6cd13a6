using System.Text;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Velvidor.DependencyInjection;

namespace Velvidor;

/// <summary>The web API set-up of a program: controllers of the loaded modules, CORS, JWT bearer sign-in.</summary>
public static class ApiDefaultsExtensions
{
    /// <summary>
    /// Adds the controllers of every loaded module, the "TPolicy" CORS policy and the "JwtPolicy"
    /// authorization policy: a bearer token signed with Jwt:Key, from Jwt:Issuer for Jwt:Audience.
    /// </summary>
    public static ServiceContext AddApiDefaults(this ServiceContext context)
    {
        var mvc = context.Services.AddControllers();
        foreach (var assembly in context.Modules.Select(m => m.GetType().Assembly).Distinct())
        {
            mvc.AddApplicationPart(assembly);
        }
        context.Services.AddCors(o => o.AddPolicy("TPolicy", p => p.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));
        context.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
        context.Services.AddOptions<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme).Configure<IConfiguration>((o, configuration) =>
        {
            var jwt = configuration.GetSection("Jwt");
            o.TokenValidationParameters = new TokenValidationParameters
            {
                ValidIssuer = jwt["Issuer"],
                ValidAudience = jwt["Audience"],
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwt["Key"] ?? "")),
            };
        });
        context.Services.AddAuthorization(o => o.AddPolicy("JwtPolicy", p => p
            .AddAuthenticationSchemes(JwtBearerDefaults.AuthenticationScheme).RequireAuthenticatedUser()));
        return context;
    }

    /// <summary>Adds routing, CORS, authentication, authorization and the controllers to the pipeline of the named API.</summary>
    public static InitContext UseApiDefaults(this InitContext context, string name)
    {
        var app = context.GetApplicationBuilder();
        app.UseRouting();
        app.UseCors();
        app.UseAuthentication();
        app.UseAuthorization();
        ((IEndpointRouteBuilder)app).MapControllers();
        context.GetLoggerFactory().CreateLogger(typeof(ApiDefaultsExtensions)).LogInformation("{Name} API ready", name);
        return context;
    }
}
