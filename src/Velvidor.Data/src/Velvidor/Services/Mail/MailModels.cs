/*
 * Mail template lookup: MailTemplate takes a template string and returns a nullable
 * MailTemplateView, so callers must handle null.
 */
namespace Velvidor.Services.Mail
{
    public interface IMailService
    {
        MailTemplateView? MailTemplate(string template);
    }

    public class MailTemplateView
    {
        public int TemplateId { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public int Type { get; set; }
    }
}
