/*
 * Password change form; all three password fields are required and reject empty strings.
 */
using System.ComponentModel.DataAnnotations;
namespace Velvidor.Campus.ViewModels
{
    public class ChangePasswordViewModel
    {
        [Required(AllowEmptyStrings = false, ErrorMessage = "Mevcut Parolanızı girin !")]
        [DataType(DataType.Password)]
        [Display(Name = "Parola")]
        public string OldPassword { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Yeni Parolanızı girin !")]
        [StringLength(100, ErrorMessage = "{0} en az {2} karakter olmalı.", MinimumLength = 4)]
        [DataType(DataType.Password)]
        [Display(Name = "Yeni Parola")]
        public string NewPassword { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "Parola onayınızı girin !")]
        [DataType(DataType.Password)]
        [Display(Name = "Parola Onay")]
        [Compare("NewPassword", ErrorMessage = "Yeni Parolalar uyuşmuyor.")]
        public string ConfirmPassword { get; set; }

        public string ReturnUrl { get; set; }
    }
}
