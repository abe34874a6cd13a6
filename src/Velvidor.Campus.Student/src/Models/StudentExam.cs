/*
 * Adds exam fields to StudentActivity: IP restriction settings, a result and an enrollment type,
 * nullable excuse and assignment flags where null stays distinct from false, a question count and
 * a byte session status.
 */
namespace Velvidor.Campus.Student.Models
{
    public class StudentExam : StudentActivity
    {
        public bool SecureIP { get; set; }
        public string SecureIPAllowed { get; set; }
        public int Result { get; set; }
        public int EnrollType { get; set; }
        public bool? ExcuseAccepted { get; set; }
        public bool? ExcuseRequest { get; set; }
        public bool ? Assigned { get; set; }
        public int QuestionCount { get; set; }
        public byte SessionStatus { get; set; }
    }
}
