/*
 * Extends FacultyEV with a department count, a result and a message for IBatch.
 */
namespace Velvidor.Campus.Sync
{
    public class FacultyBatch : FacultyEV, IBatch
    {
        public int DepartmentsCount { get; set; }
        public BatchResult Result { get; set; }
        public string Message { get; set; }
    }


}
