/*
 * Form model for an assignment upload: the enrollment it belongs to and the submitted session
 * body.
 */
using Velvidor.Models;

namespace Velvidor.Campus.Student.Models
{
    public class AssignmentAdd
    {
        #region Kayıt Bölümü

        public int EnrollmentId { get; set; }

        #endregion

        #region Dosya Bölümü

        public string SessionBody { get; set; }

        #endregion
    }
}
