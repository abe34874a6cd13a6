/*
 * Account model with identity, contact, student number and login fields and the user's roles.
 * DisplayName attributes supply the Turkish labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.ViewModels
{
    public class AccountIndex
    {
        [DisplayName("Anahtar")]
        public int Id { get; set; }

        [DisplayName("KullanıcıAdı")]
        public string UserName { get; set; }

        [DisplayName("Ad")]
        public string Name { get; set; }

        [DisplayName("Soyad")]
        public string Surname { get; set; }

        [DisplayName("Fotoğraf")]
        public string PhotoUrl { get; set; }

        [DisplayName("KimlikNo")]
        public string IdentityNo { get; set; }

        [DisplayName("Eposta")]
        public string Email { get; set; }

        /// <summary>
        /// Email2 uses the same label as Email but is [Required]. A form bound to it fails
        /// validation when it is empty, while Email is optional.
        /// </summary>
        [DisplayName("Eposta")]
        [Required]
        public string Email2 { get; set; }

        [DisplayName("D. Tarihi")]
        public DateTime? BirthDate { get; set; }

        [DisplayName("Telefon")]
        public string PhoneNumber { get; set; }

        [DisplayName("Numara")]
        public string StudentNo { get; set; }

        /// <summary>
        /// Both dates are nullable, so an account with no recorded login keeps LoginLast null.
        /// </summary>
        public DateTime? CDate { get; set; }

        public DateTime? LoginLast { get; set; }

        public IEnumerable<RoleView> Roles { get; set; }
    }
}
