/*
 * Validated form model for a student request: identity and contact fields with Required messages,
 * the selected faculty and department ids, and the Faculty and Department lists, which carry no
 * validation attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Data;
using Velvidor.Campus.Student.Models;

namespace Velvidor.Campus.Student.ViewModels
{
    public class RequestModel
    {
        // ÖğrenciNo
        [Display(Name = "ÖğrenciNo")]
        [Required(ErrorMessage = "Öğrenci Numaranızı girin !")]
        public string StudentNo { get; set; }

        // TCKimlik
        [Required(ErrorMessage = "TCKimlik Numaranızı girin !")]
        public string IdentityNo { get; set; }
        // Adı
        [Required(ErrorMessage = "Adınızı girin !")]
        public string Name { get; set; }

        // Soyadı
        [Required(ErrorMessage = "Soyadınızı girin !")]
        public string Surname { get; set; }

        // Email
        [Required(ErrorMessage = "Eposta adresinizi girin !")]
        public string Email { get; set; }

        public List<RequestCourseModel> Courses { get; set; }


        public List<Faculty> Faculties { get; set; }

        /// <summary>
        /// The id is nullable so that Required fails when nothing is selected; a plain int would
        /// default to 0 and always pass.
        /// </summary>
        [Required(ErrorMessage = "Fakültenizi seçin !")]
        public int? FacultyId { get; set; }



        public List<Department> Departments  { get; set; }

        /// <summary>
        /// Nullable for the same reason as FacultyId: an unselected department binds as null and
        /// triggers the error message.
        /// </summary>
        [Required(ErrorMessage = "Bölümünüzü seçin !")]
        public int? DepartmentId { get; set; }
    }
}
