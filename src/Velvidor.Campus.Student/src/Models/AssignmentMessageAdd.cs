/*
 * Posted form for a student's message on an assignment. Validation marks both ids as required and
 * limits Body to 4000 characters.
 */
using Velvidor.Data;
using Velvidor.Models;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Student.Models
{
    public class AssignmentMessageAdd
    {
        #region Kayıt Bölümü

        [Required]
        public int AssignmentId { get; set; }
        [Required]
        public int EnrollmentId { get; set; }


        #endregion

        #region Eklenecek Bölüm

        [Required]
        [StringLength(4000, ErrorMessage="Mesajınız 4000 karakteri geçemez !")]
        public string Body { get; set; }

        #endregion
    }
}
