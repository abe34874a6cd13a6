/*
 * Lists, creates, reopens and shows the signed-in user's own support tickets in the current
 * company, and adds messages to them. Every ticket query filters on UserId and CompanyId, so a
 * user only reaches tickets they own in their company. Index and Details join each ticket to the
 * info item whose ItemKey matches its status text. Details marks the ticket's messages as read,
 * and Index's unread count reads that flag. Successful posts redirect back to Index or Details.
 */
using System;
using System.Linq;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

using Velvidor;
using Velvidor.Campus;
using Velvidor.Campus.Student;
using Velvidor.Campus.Student.Models;
using Velvidor.Campus.Student.ViewModels;
using Velvidor.Data;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Services;
using Velvidor.Web;

namespace Velvidor.Campus.Student.Controllers
{

    /// <summary>
    /// Any one of the listed roles grants access, but the actions still limit data to the current
    /// user and company.
    /// </summary>
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
        public class SupportController : BaseController<SupportController>
        {
            /// <summary>
            /// Only passes its dependencies on; Db, UserId and CompanyId used below are not
            /// declared in this class.
            /// </summary>
            public SupportController(WebServices<SupportController> services, TDb db, ITenancyOptions<ModuleOptions> modules) : base(services, db, modules)
            {
            }

            /// <summary>
            /// A null model is replaced with an empty one so that Items and Categories can be
            /// assigned.
            /// </summary>
            public ActionResult Index(SupportIndex model)
            {
                if (model == null)
                    model = new SupportIndex();

                // Inner join on the status text: a ticket with Status 3 pairs with the group-1
                // info item whose ItemKey is "3", and a ticket with no matching item drops out of
                // the list. Nothing runs until Take below.
                var items = Db.Ticket
                              .Join(Db.InfoItem.Where(i => i.InfoId == 1), c => c.Status.ToString(), s => s.ItemKey,
                            (c, s) => new { c, s })
                              .Where(h => (!h.c.Deleted && h.c.UserId == UserId && h.c.CompanyId == CompanyId))
                              .Select(m => new SupportItem
                              {
                                  TicketId = m.c.TicketId,
                                  TitleId = m.c.TitleId,
                                  Name = m.c.Title.Name,
                                  CategoryId = m.c.Title.CategoryId,
                                  CategoryName = m.c.Title.Category.Name,
                                  ContextId = m.c.Title.ContextId,
                                  TicketDate = m.c.TicketDate,
                                  Status = m.c.Status,
                                  StatusInfo = m.s,
                                  MessagesCount = m.c.TicketMessage.Count,
                                  NewMessagesCount = m.c.TicketMessage.Count(t => !t.Read)
                              });
                
                // Only 30 rows are loaded, and no ordering is applied before the cut.
                model.Items = items.Take(30).ToList();

                // Enabled categories are loaded with their titles so that the view can offer a
                // title for starting a new ticket.
                model.Categories = Db.SupportCategory
                                     .Include(i => i.SupportTitle)
                                     .Where(t => t.Enable.Value)
                                     .ToList();

                // The first category becomes the default selection; with no enabled categories,
                // ViewBag.CategoryId stays unset.
                if (model.Categories.Any())
                    ViewBag.CategoryId = model.Categories.FirstOrDefault().CategoryId;

                return View(model);
            }

            /// <summary>
            /// The id is a support title id, and the category is included so its name can be copied
            /// into the form model.
            /// </summary>
            public ActionResult Add(int id)
            {
                var title = Db.SupportTitle.Include(t => t.Category).FirstOrDefault(t => t.TitleId == id);

                if(title != null)
                {
                    var model = new SupportItem
                    {
                        Name = title.Name,
                        CategoryId = title.CategoryId,
                        CategoryName = title.Category.Name,
                        TitleId = id
                    };

                    return View(model);
                }
                else
                {
                    // An unknown title id returns the user to the list with a warning instead of
                    // showing an empty form.
                    this.Warning("Sorun başlığı bulunamadı!", "Uyarı!");
                    return RedirectToAction("Index");
                }
            }

            public ActionResult Open(int id)
            {
                var ticket = Db.Ticket.FirstOrDefault(t => t.TicketId == id && t.UserId == UserId && t.CompanyId == CompanyId);
                if(ticket != null)
                {
                    // Status 1 or 2 and status 4 or 5 only raise a warning; any other status is
                    // set to 1 and saved. Every found ticket then goes to Details.
                    if (ticket.Status == 1 || ticket.Status == 2)
                    {
                        this.Warning("Sorun talebi zaten açık !", "Uyarı!");
                    }
                    else if  (ticket.Status == 4 || ticket.Status == 5)
                        this.Warning("Çözülemeyen yada arşivlenen sorun taleplerini tekrar açamazsınız !", "Uyarı!");
                    else { 
                        ticket.Status = 1;
                        Db.SaveChanges();
                    }
                }
                else
                {
                    // A ticket that belongs to another user or company is treated the same as a
                    // missing one.
                    this.Warning("Sorunları talebi bunulamadı !", "Uyarı!");
                    return RedirectToAction("Index");
                }

                return RedirectToAction("Details", new { id = id });
            }

            [HttpPost]
            public ActionResult Add(SupportItem model, IFormFile file)
            {
                // Duplicate guard: at 14:30, an existing status-1 ticket for the same title dated
                // after 13:30 blocks this post. One dated 13:15, or one with another status, does
                // not. This check runs before model validation.
                var lastDate = DateTime.Now.AddMinutes(-60);
                if (Db.Ticket.FirstOrDefault(t => t.UserId == UserId && t.CompanyId == CompanyId && t.TitleId == model.TitleId && t.Status == 1 && t.TicketDate > lastDate) != null)
                {
                    this.Warning("Aynı başlığa ait çözülmemiş bildiriminiz zaten var, ek bir mesaj iletmek istiyorsanız lütfen sorun detayı sayfasından mesaj ekleyin !", "Uyarı!");
                    return RedirectToAction("Index");
                }

                if (ModelState.IsValid)
                {
                    try
                    {
                        // A failure while building or saving the ticket is caught below and does
                        // not leave the action.
                        var ticket = new Ticket
                        {
                            CompanyId = CompanyId,
                            TitleId = model.TitleId,
                            Description = model.Description,
                            UserId = User.UserId2().Value,
                            TicketDate = DateTime.Now,
                            Status = 1,
                            Deleted = false
                        };

                        Db.Ticket.Add(ticket);
                        Db.SaveChanges();

                        return RedirectToAction("Index");
                    }
                    catch (Exception ex)
                    {
                        // The exception message becomes a model error under the key Support, and
                        // the form is shown again with the posted values.
                        ModelState.AddModelError("Support", ex.Message);
                    }
                }

                return View(model);
            }

            public ActionResult Details(int id)
            {
                // Uses the same status join and owner filter as Index, narrowed to one id. A
                // deleted ticket, another user's ticket, or one whose status has no info item
                // yields null.
                var model = Db.Ticket
                          .Join(Db.InfoItem.Where(i => i.InfoId == 1), c => c.Status.ToString(), s => s.ItemKey,
                            (c, s) => new { c, s })
                          .Where(h => (!h.c.Deleted && h.c.CompanyId == CompanyId && h.c.UserId == UserId && h.c.TicketId == id))
                          .Select(m => new SupportDetails
                          {
                              TicketId = m.c.TicketId,
                              UserId = m.c.UserId,
                              UserName = m.c.User.UserName,
                              TitleId = m.c.TitleId,
                              Name = m.c.Title.Name,
                              TicketDate = m.c.TicketDate,
                              Description = m.c.Description,
                              Status = m.c.Status,
                              CategoryId = m.c.Title.CategoryId,
                              CategoryName = m.c.Title.Category.Name,
                              ContextId = m.c.Title.ContextId,
                              StatusInfo = m.s,
                              Messages = m.c.TicketMessage.ToList(),
                              Actions = m.c.TicketAction.ToList()

                          }).FirstOrDefault();

                if(model != null)
                {
                    // Every message of the ticket is flagged read and saved before the view
                    // renders, which lowers NewMessagesCount in Index.
                    foreach (var item in model.Messages)
                        item.Read = true;

                    Db.SaveChanges();

                    return View(model);
                }
                else
                {
                    this.Warning("Sorun bildirimi bulunamadı !", "Uyarı!");
                    return RedirectToAction("Index");
                }
            }

            [HttpPost]
            public ActionResult MessageAdd(int TicketId, string Body)
            {
                // The ownership lookup below decides whether the message is stored. A ticket that
                // does not match is skipped without any notice.
                if(ModelState.IsValid)
                {
                    try
                    {
                        if (Db.Ticket.FirstOrDefault(t => t.TicketId == TicketId && t.UserId == UserId && t.CompanyId == CompanyId) != null)
                        {
                            var ettiket = new TicketMessage
                            {
                                Body = Body,
                                TicketId = TicketId,
                                Date = DateTime.Now,
                                Read = false,
                                UserId = User.UserId2().Value
                            };

                            Db.TicketMessage.Add(ettiket);
                            Db.SaveChanges();
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors appear as a notice, and the redirect below runs in every case,
                        // even when nothing was saved.
                        this.Error("Hata Oluştu :" + e.Message, "Hata Oluştu");
                    }
                }

                return RedirectToAction("Details", new { id = TicketId });
            }
        }
    }
