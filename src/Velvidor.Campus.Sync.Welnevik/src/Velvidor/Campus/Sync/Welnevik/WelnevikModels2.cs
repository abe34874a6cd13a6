/*
 * Shapes that the API JSON is deserialized into. Property names, including the lower-case id and
 * the non-English ones, must match the JSON keys, because the JSON helpers bind by name,
 * case-insensitively under their web defaults.
 */
using System.Collections.Generic;
namespace Velvidor.Campus.Sync.Welnevik
{
    /// <summary>
    /// One unit row; UnitAsync reads its FacultyCode and DepartmentCode to build a dotted import
    /// key.
    /// </summary>
    public class WelnevikDepartment
    {
        public WelnevikDepartment() { }
        public int FacultyCode { get; set; }
        public string DepartmentName { get; set; }
        public int DepartmentCode { get; set; }
    }
    public class WelnevikFaculty
    {
        public WelnevikFaculty() { }
        public int FacultyCode { get; set; }
        public string FacultyName { get; set; }
        public string FacultyType { get; set; }
        public string Dean { get; set; }
    }
    /// <summary>
    /// One lesson offering: id becomes LessonKey, Sube becomes the branch, and UserIdentifier fills
    /// both teacher fields.
    /// </summary>
    public class WelnevikLesson
    {
        public WelnevikLesson() { }
        public int id { get; set; }
        public int FacultyCode { get; set; }
        public int DepartmentCode { get; set; }
        public string EducationType { get; set; }
        public string MasterCourseId { get; set; }
        public string CourseName { get; set; }
        public string CourseId { get; set; }
        public string CourseCode { get; set; }
        public bool? IsFacultyCourse { get; set; }
        public string OgretimYili { get; set; }
        public string OgretimDonemi { get; set; }
        public string Sube { get; set; }
        public string UserIdentifier { get; set; }
        public string UserIdentifierName { get; set; }
    }
    /// <summary>
    /// Callers use the list only when HttpStatusCodeMessage.Code is "200".
    /// </summary>
    public class WelnevikLessonResult
    {
        public List<WelnevikLesson> OgretimYiliDersBilgileri { get; set; }
        public WelnevikMessage HttpStatusCodeMessage { get; set; }
    }
    /// <summary>
    /// One enrolled student row; StudentParse reads IdentityNumber, StudentNumber, GroupName, Email
    /// and Gender from it.
    /// </summary>
    public class WelnevikStudent
    {
        public WelnevikStudent() { }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Email { get; set; }
        public int FacultyCode { get; set; }
        public int DepartmentCode { get; set; }
        public string CourseId { get; set; }
        public string GroupName { get; set; }
        public string UserIdentifier { get; set; }
        public string EnrollId { get; set; }
        public string Year { get; set; }
        public string Term { get; set; }
        public string StudentNumber { get; set; }
        public string IdentityNumber { get; set; }
        public string EducationType { get; set; }
        public string Gender { get; set; }
    }
}
