using Velvidor.Campus.Zenronia.Models;

namespace Velvidor.Campus.Sync;

/// <summary>The Zenronia sync API: the ISyncHelper lists, the unit tree, and the list calls with optional keys.</summary>
public interface IZenroniaHelper : ISyncHelper
{
    Task<List<Birim>> Birimler();
    new Task<List<LessonIV>> LessonList(int Year, int Term, string FacultyKey = null, string DepartmentKey = null, string programKey = null);
    new Task<List<TeacherIV>> TeacherList(int Year, int Term, string FacultyKey = null, string DepartmentKey = null, string programKey = null);
    new Task<List<TeacherIV>> TeacherList(string GroupKey);
}
