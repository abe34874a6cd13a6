using System.Net;
using System.Net.Mail;

namespace Velvidor.Services.Mail;

/// <summary>Sends mail.</summary>
public interface IMailSender
{
    Task SendAsync(string to, string subject, string body);
}

/// <summary>Sends HTML mail through the company's mail server ("Smtp" options), signed in as its user.</summary>
public class SmtpMailSender : IMailSender
{
    private readonly ITenancyOptions<SmtpOptions> Options;

    public SmtpMailSender(ITenancyOptions<SmtpOptions> options) => Options = options;

    public async Task SendAsync(string to, string subject, string body)
    {
        var o = Options.Value;
        using var client = new SmtpClient(o.Host, o.Port) { Credentials = new NetworkCredential(o.User, o.Password), EnableSsl = true };
        await client.SendMailAsync(new MailMessage(o.User, to, subject, body) { IsBodyHtml = true });
    }
}
