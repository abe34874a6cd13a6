/*
 * Imports user accounts from an uploaded file recorded as a DataImport row. Import loads the
 * record by id and has IImportService parse the file into Result. When rows exist, it calls
 * LoadLists and Save, and Save matches each valid row to a company user by UName, then inserts,
 * updates or leaves that user and tags the row. Import sums those tags onto the record's counters
 * and hands Result to the import logger. The record's Status becomes 1 after parsing, then 2 after
 * saving, or 3 when loading fails or no rows exist.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Velvidor.Campus.Sync;
using Velvidor.Data;

namespace Velvidor.Campus
{
    public class UserImporter : CampusDataImporter<UserIR, UserIV>, IUserImporter
    {
        private readonly ILogger Logger;

        /// <summary>
        /// Company users with their role links, searched by UName in Save; Save appends each user
        /// it inserts.
        /// </summary>
        public List<User> UserList { get; set; }
        public List<Role> RoleList { get; set; }

        /// <summary>
        /// Supplies LoginFormat, which UserCreate appends to UName to build both UserName and
        /// Email.
        /// </summary>
        private readonly LoginOptions Options;

        public UserImporter
            (
            TDb db,
            LoginOptions options,
            ILogger logger,
            IImportService data,
            ISyncClient client,
            IImportLogger store,
            int companyId, int userId, string user
            )
        {
            Logger = logger;

            Db = db;
            Options = options;

            Client = client;
            DataService = data;
            Store = store;

            CompanyId = companyId;
            UserId = userId;
            User = user;
        }

        public override void LoadLists()
        {
            // Base lists load first, so Entity must already be set, because their filters read its
            // ids.
            base.LoadLists();
            RoleList = Db.Role.ToList();

            // UserRoles is included because Save compares a user's stored role ids and rewrites
            // them.
            UserList = Db.User.Include(i => i.UserRoles).Where(t => t.CompanyId == CompanyId).ToList();
        }

        public async Task<UserIR> Import(int id)
        {
            Entity = Db.DataImport.FirstOrDefault(t => t.ImportId == id);

            var d = new UserIR() { ImportId = Entity.ImportId, FilePath = Entity.FilePath };
            Result = d;

            // Only ImportType 1 is parsed; any other type sets Loaded to false, so the record ends
            // at status 3 with the load-failure message below.
            if (Entity.ImportType == 1)
            {
                DataService.ImportVM(Result);
            }
            else
            {
                Result.Loaded = false;
                Result.Imported = true;
                Result.ImportMessage = "İşlev desteklenmiyor !";
                await Task.CompletedTask;
            }

            if (Result.Loaded)
            {
                // Status 1 is saved before rows are processed, so the record shows it was parsed
                // even if later rows fail.
                Entity.Status = 1;
                Db.SaveChanges();

                if (Result.Items.Count > 0)
                {
                    LoadLists();
                    this.Save();

                    Entity.Status = 2;
                    // Counters come from the tags Save set: 10 rows with 6 Added, 2 Updated, 1
                    // Same and 1 Warning give 6, 2, 1 and 1. Invalid rows count only as warnings.
                    Entity.AddedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Added);
                    Entity.UpdatedCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Updated);
                    Entity.SameCount = Result.Items.Count(t => t.Valid && t.Import == ImportMode.Same);
                    Entity.WarningCount = Result.Items.Count(t => !t.Valid || t.Import == ImportMode.Warning);

                    Db.SaveChanges();
                }
                else
                {
                    Entity.Status = 3;
                    Db.SaveChanges();

                    Result.Imported = true;
                    Result.ImportMessage = "Kayıt bulunamadı !";
                }
            }
            else
            {
                Entity.Status = 3;
                Db.SaveChanges();

                Result.Imported = true;
                Result.ImportMessage = "Veriler yüklenemedi!";
            }

            // Logging the result is best effort: a failure goes to the logger, and Result is still
            // returned.
            try
            {
                Store.UserAdd(Result);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "UserImporter.Import.Error");
            }

            return Result;
        }

        public void Save()
        {
            // Rows that parsing marked invalid are skipped and keep whatever tag they already had.
            foreach (var item in Result.Items.Where(t => t.Valid))
            {
                try
                {
                    if (!string.IsNullOrEmpty(item.UName)) item.UName = item.UName.Trim();

                    // Keys are compared with Description exactly and are not trimmed, so "Admin,
                    // Staff" yields " Staff", which matches only a description with that leading
                    // space.
                    var roleKeys = item.Roles.Split(",");

                    // A row needs at least one known role; otherwise it is tagged Warning and no
                    // user is touched.
                    if (roleKeys != null && roleKeys.Any(k => RoleList.Any(t => t.Description == k)))
                    {
                        foreach (var _ in roleKeys)
                        {
                            // Unknown keys are dropped: for "Admin,Guest" with only Admin defined,
                            // RoleList gets just Admin's id.
                            var r = RoleList.FirstOrDefault(t => t.Description == _);
                            if (r != null)
                            {
                                item.RoleList.Add(r.Id);
                            }
                        }

                        var data = UserList.FirstOrDefault(t => t.UName == item.UName);

                        if (data == null)
                        {
                            data = UserCreate(item);

                            data.RolesCount = item.RoleList.Count;
                            // RoleId takes the smallest of the row's role ids, for example 3 for
                            // ids 5 and 3.
                            data.RoleId = item.RoleList.Min(m => m);

                            foreach (var i in item.RoleList)
                            {
                                data.UserRoles.Add(new UserRoles
                                {
                                    RoleId = i,
                                    UserId = data.Id
                                });
                            }

                            Db.User.Add(data);
                            Db.SaveChanges();

                            // Adding the new user lets a later row with the same UName in this
                            // file count as updated or unchanged.
                            UserList.Add(data);

                            item.Import = ImportMode.Added;
                            item.ImportMessage = "Eklendi";
                        }
                        else
                        {
                            // Two set differences detect any role change: stored {2,5} against
                            // incoming {2} gives 0 and 1, so the links are rebuilt.
                            var roleIDIntCount = item.RoleList.Except(data.UserRoles.Select(t => t.RoleId)).Count();
                            var roleIDIntCount2 = data.UserRoles.Select(t => t.RoleId).Except(item.RoleList).Count();

                            if
                            (
                                item.Name != data.Name
                                || item.Surname != data.Surname
                                || item.Email2 != data.Email2

                                || roleIDIntCount > 0
                                || roleIDIntCount2 > 0
                            )
                            {
                                data.Name = item.Name;
                                data.Surname = item.Surname;
                                data.Email2 = item.Email2;

                                // Role links are cleared and rebuilt only when the role sets
                                // differ; a change to name or email alone leaves them as they are.
                                if (roleIDIntCount > 0 || roleIDIntCount2 > 0)
                                {
                                    data.UserRoles.Clear();

                                    foreach (var i in item.RoleList)
                                    {
                                        data.UserRoles.Add(new UserRoles
                                        {
                                            RoleId = i,
                                            UserId = data.Id
                                        });
                                    }
                                }

                                Db.SaveChanges();

                                item.Import = ImportMode.Updated;
                                item.ImportMessage = "Güncellendi";
                            }
                            else
                            {
                                item.Import = ImportMode.Same;
                                item.ImportMessage = "Zaten var";
                            }
                        }
                    }
                    else
                    {
                        item.Import = ImportMode.Warning;
                        item.ImportMessage = "Rol bulunamadı";
                    }
                }
                catch (Exception x)
                {
                    // Pending inserts from the failed row are detached so that the next row's
                    // SaveChanges does not retry them.
                    foreach (var entry in Db.ChangeTracker.Entries().Where(t => t.State == EntityState.Added).ToList())
                    {
                        entry.State = EntityState.Detached;
                    }
                    item.Import = ImportMode.Warning;
                    item.ImportMessage = "Hata Oluştu :" + x.Message;
                }
            }

            // The success message is set once the loop ends, even when some rows were tagged
            // Warning.
            Result.Imported = true;
            Result.ImportMessage = "Yükleme başarıyla yapıldı !";
        }

        /// <summary>
        /// Builds an unsaved User for a new row; Save adds its role links and saves it.
        /// </summary>
        public virtual User UserCreate(UserIV a)
        {
            string pwHash = "";

            // The hash comes from the first non-empty value of Password, IdentityNo and UName, in
            // that order.
            if (!string.IsNullOrEmpty(a.Password))
            {
                pwHash = CryptoHelper.EncryptHash(a.Password);
            }
            else if (!string.IsNullOrEmpty(a.IdentityNo))
            {
                pwHash = CryptoHelper.EncryptHash(a.IdentityNo);
            }
            else if (!string.IsNullOrEmpty(a.UName))
            {
                pwHash = CryptoHelper.EncryptHash(a.UName);
            }

            // Gender is 2 only when GenderName is exactly "Kadın" and 1 otherwise; the audit
            // fields record the importing user and the current local time.
            return new User
            {
                CompanyId = CompanyId,

                FacultyId = a.FacultyId,
                DepartmentId = a.DepartmentId,
                UnitId = a.UnitId,

                UserKey = Guid.NewGuid(),
                ImportKey = a.ImportKey,

                UName = a.UName,
                UserName = a.UName + Options.LoginFormat,

                IdentityNo = a.IdentityNo,
                Name = a.Name.Trim(),
                Surname = a.Surname.Trim(),

                Email2 = a.Email2?.Trim(),
                Email = a.UName + Options.LoginFormat,

                Gender = a.GenderName == "Kadın" ? 2 : 1,

                PasswordHash = pwHash,
                SecurityStamp = Guid.NewGuid().ToString("D"),

                PhotoUrl = "~/Files/Images/user.png",

                Status = 0,

                Deleted = false,
                Enable = true,
                UnitsAll = false,

                EmailConfirmed = true,
                TwoFactorEnabled = false,
                LockoutEnabled = true,

                LoginOnline = false,
                PhoneNumberConfirmed = false,


                AccessFailedCount = 0,

                CDate = DateTime.Now,
                CUId = UserId,
                CUName = User,

                UDate = DateTime.Now,
                UUId = UserId,
                UUName = User,
            };
        }

    }
}
