/*
 * Hierarchy levels passed to ToCore queries to keep only rows that have children at that level.
 */
namespace Velvidor.Data
{
    public enum FilterMode
    {
        All = 0,
        Company = 1,
        Faculty = 2,
        Department = 3,
        Unit = 4,
        Course = 5,
        Group = 6,
        Exam = 7,
        VClass = 8,
        Content = 9,
        Assignment = 10,
    }
}
