/*
 * Extends UnitCore with faculty and department keys and a nullable year, term number and term id,
 * all virtual.
 */
namespace Velvidor.Campus
{
    using Velvidor.Models;
    public class UnitTerm : UnitCore
    {
        public virtual string FacultCode { get; set; }
        public virtual string FacultyKey { get; set; }
        public virtual string DepartmentKey { get; set; }
        public virtual int? Year { get; set; }
        public virtual int? TermNo { get; set; }
        public virtual int? TermId { get; set; }
    }
}
