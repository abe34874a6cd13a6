/*
 * Describes one file attached to an assignment: its ids, name, size and URL, plus the file type's
 * name, icon and extension list.
 */
namespace Velvidor.Models
{
    public class AssignmentFileItem
    {
        public int TypeId { get; set; }
        public int AssignmentId { get; set; }
        public int FileId { get; set; }
        public string FileName { get; set; }
        public int FileSize { get; set; }
        public string FileUrl { get; set; }
        public string TypeName { get; set; }
        public string Icon { get; set; }
        public string Extensions { get; set; }

    }
}
