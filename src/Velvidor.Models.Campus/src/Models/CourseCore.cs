/*
 * Course record whose FullName joins the code, the name and a marker for a disabled course.
 */
namespace Velvidor.Models
{
    public class CourseCore
    {
        public virtual int CompanyId { get; set; }
        public virtual int UnitId { get; set; }
        public virtual int CourseId { get; set; }
        public string Code { get; set; }

        public virtual string Name { get; set; }
        public string CourseName => Name;
        public string FullName
        {
            get
            {
                // Example: Code "C1", Name "Math" and Enable false give "C1- Math(Pasif)". A null
                // Code or Name adds nothing to the string.
                return Code + "- " + Name + (Enable ? "" : "(Pasif)");
            }
        }
        public virtual bool Enable { get; set; }
    }
}
