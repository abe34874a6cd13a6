/*
 * Carries one teacher's identity, contact data and lesson, group, faculty and department
 * placement, together with an outcome made up of Success, a Message and an Error exception.
 */
using System;

namespace Velvidor.Campus.Sync.Models;

public class STeacher
{
    public int SyncId { get; set; }
    public bool Success { get; set; }
    public string Message { get; set; }
    public Exception Error { get; set; }
    public int? CourseId { get; set; }
    public string GroupName { get; set; }
    public int? GroupId { get; set; }
    public int? LessonId { get; set; }
    public string UserImportKey { get; set; }
    public int? UserId { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public string IdentityNo { get; set; }
    public string IdentityNoLocal { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    /// <summary>
    /// Gender is an int here, while IValidUser keeps it as a string.
    /// </summary>
    public int Gender { get; set; }
    public string PasswordHash { get; set; }
    public string UName { get; set; }
    public string LessonKey { get; set; }
    public string LessonCode { get; set; }
    public string LessonName { get; set; }
    public string FacultyKey { get; set; }
    public string FacultyName { get; set; }
    public string DepartmentKey { get; set; }
    public string DepartmentName { get; set; }
    public string Branch { get; set; }
    public DateTime? BirthDate { get; set; }
    public string PhotoUrl { get; set; }
}
