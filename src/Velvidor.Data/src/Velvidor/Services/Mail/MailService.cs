/*
 * Reads one mail template by name from the database, without change tracking, and returns it as a
 * MailTemplateView.
 */
using System;
using System.Linq;
using Velvidor.Data;

using Microsoft.EntityFrameworkCore;
using Velvidor.Services.Mail;
namespace Velvidor.Services.Mail
{
    public class MailService : IMailService
    {
        private TDb Db;
        public MailTemplateView? MailTemplate(string template)
        {
            // Returns null when no name matches; the query has no ordering, so it does not fix
            // which of several same-named templates comes back.
            return Db.MailTemplate.AsNoTracking().Select(t => new MailTemplateView() {
                TemplateId = t.TemplateId,
                Name = t.Name,
                Body = t.Body,
                Subject = t.Subject,
                Type = t.Type
            }).FirstOrDefault(m => m.Name == template);
        }

        public MailService(TDb db)
        {
            this.Db = db;
        }
    }
}
