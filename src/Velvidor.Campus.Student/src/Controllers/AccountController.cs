/*
 * Serves the signed-in user's own account pages. A GET projects the current user's row into an
 * AccountIndex model, and a POST saves a few editable fields. A password change compares a hash of
 * the old password before storing a hash of the new one. LogOut signs the user out, and Login
 * redirects to the home page. Every query filters the user table by UserId from the base
 * controller, so each action reads or changes only the caller's own record.
 */
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Velvidor.Campus.Models;
using Velvidor.Campus.ViewModels;
using Velvidor.Controllers;
using Velvidor.Data;
using Velvidor.Extensions.Multitenancy;
using Velvidor.Services;

namespace Velvidor.Campus.Student.Controllers
{
    [Authorize(Roles = "Admin,Reseller,Manager,UManager,Supporter,Student")]
    public class AccountController : BaseController<AccountController>
    {
        /// <summary>
        /// Set once from tenancy options in the constructor. Only LogOut reads it, to build the
        /// address the user returns to after signing out.
        /// </summary>
        private ClientOptions Client;
        public AccountController(WebServices<AccountController> services, TDb db, 
            ITenancyOptions<ClientOptions> client,ITenancyOptions<ModuleOptions> modules) : base(services, db, modules)
        {
            Client = client.Value;
        }

        [HttpGet]
        public IActionResult Index()
        {
            // Select fetches only the listed columns. FirstOrDefault yields null when no row
            // matches UserId, and that null goes straight to the view.
            var model = Db.User.Where(u => u.Id == UserId)
                .Select(u => new AccountIndex
                {
                    Id = u.Id,
                    UserName = u.UName,
                    Name = u.Name,

                    Surname = u.Surname,
                    IdentityNo = u.IdentityNo,
                    PhoneNumber = u.PhoneNumber,
                    BirthDate = u.BirthDate,
                    Email = u.Email,
                    Email2 = u.Email2,
                    PhotoUrl = u.PhotoUrl
                }).FirstOrDefault();

            return View(model);
        }

        [HttpPost,ValidateAntiForgeryToken]
        public ActionResult Index(AccountIndex model)
        {
            if (ModelState.IsValid)
            {
                // Only BirthDate, Email2 and PhoneNumber are copied from the posted model, so
                // name, identity number and primary email sent in the form are not written here.
                var record = Db.User.FirstOrDefault(t => t.Id == UserId);
                record.BirthDate = model.BirthDate;
                record.Email2 = model.Email2;
                record.PhoneNumber = model.PhoneNumber;

                Db.SaveChanges();

                this.Success("Bilgileriniz kaydedildi");
            }

            // The posted model is shown again, not a reloaded record, both after saving and when
            // validation fails.
            return View(model);
        }

        public ActionResult ChangePassword()
        {
           
            return View();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult ChangePassword(ChangePasswordViewModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }

            var user = Db.User.FirstOrDefault(t => t.Id == UserId);
            if (user != null)
            {
                // The entered old password is hashed with CryptoHelper.EncryptHash and compared
                // with the stored hash. The new password is stored through the same function, so
                // the next check matches.
                if (user.PasswordHash == CryptoHelper.EncryptHash(model.OldPassword))
                {
                    user.PasswordHash = CryptoHelper.EncryptHash(model.NewPassword);
                    Db.SaveChanges();

                    this.Success("Parolanız güncellendi");

                    // Redirecting after success keeps a browser refresh from posting the form
                    // again. Failing paths fall through and redisplay the form with an error under
                    // the "Password" key.
                    return this.RedirectIndex();

                }
                ModelState.AddModelError("Password", "Mevcut parolanız doğrulanmadı !");
            }
            else
            {
                ModelState.AddModelError("Password", "Kullanıcı kaydınız bulunamadı !");
            }

            return View(model);
        }

        [AllowAnonymous]
        public async Task<IActionResult> LogOut(bool refresh = false)
        {
            // With refresh set, sign-out returns to Client.Authority followed by "/Home/Index".
            // Otherwise the base SignOut is called with no address.
            if (refresh)
            {
                return await SignOut(Client.Authority + "/Home/Index");
            }
            return await SignOut();
        }

        public IActionResult Login()
        {
            return RedirectToAction("Index", "Home");
        }

    }
}
