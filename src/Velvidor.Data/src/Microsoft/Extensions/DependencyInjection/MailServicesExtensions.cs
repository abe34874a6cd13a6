/*
 * Registers MailService as the scoped IMailService, so each scope gets its own instance.
 */
using Velvidor.Services.Mail;

namespace Microsoft.Extensions.DependencyInjection;

public static class MailServicesExtensions
{
    public static void AddMail(this IServiceCollection services)
    {
        services.AddScoped<IMailService, MailService>();
    }
}
