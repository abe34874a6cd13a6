/*
 * Holds a virtual class's course and class names and ids, a target Url, a status message, a
 * Redirect flag and the name of the view to render.
 */
namespace Velvidor.Live.ViewModels
{
    public class VClassJoin
    {
        public string CourseName { get; set; }
        public int CourseId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public int VClassId { get; set; }
        public string StatusMessage { get; set; }
        public bool Redirect { get; set; }
        public string ViewName { get; set; }
    }
}
