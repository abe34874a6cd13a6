/*
 * Two plain data shapes with no behaviour for a sync run. SyncBase records one run: who ran it and
 * when, an optional end, the company, an optional unit, course, group or lesson scope, the source
 * file, and added, updated and deleted tallies for students, teachers and groups. SyncModel
 * carries the same scope as nullable keys with display names, plus a title and two flags.
 */
using System;
namespace Velvidor.Campus.Sync.Models;

public class SyncBase
{
    public int SyncId { get; set; }
    public DateTime SyncDate { get; set; }
    public string SyncUser { get; set; }
    public DateTime? EndDate { get; set; }
    public int CompanyId { get; set; }
    public int? UnitId { get; set; }
    public int? CourseId { get; set; }
    public int? GroupId { get; set; }
    public int? LessonId { get; set; }
    public string FileUrl { get; set; }
    public string FileName { get; set; }
    /// <summary>
    /// Each tally is a plain int that starts at zero until something sets it.
    /// </summary>
    public int AddedStudent { get; set; }
    public int UpdatedStudent { get; set; }
    public int DeletedStudent { get; set; }
    public int AddedTeacher { get; set; }
    public int UpdatedTeacher { get; set; }
    public int DeletedTeacher { get; set; }
    public int AddedGroup { get; set; }
    public int UpdatedGroup { get; set; }
    public int DeletedGroup { get; set; }
}
/// <summary>
/// Every key and date here is nullable, unlike SyncBase, so an instance can describe a run with no
/// id or start time yet.
/// </summary>
public class SyncModel
{
    public int? SyncId { get; set; }
    public DateTime? SyncDate { get; set; }
    public DateTime? EndDate { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseName { get; set; }
    public int? GroupId { get; set; }
    public string GroupName { get; set; }
    public int? LessonId { get; set; }
    public string Title { get; set; }
    public bool Popbox { get; set; }
    public bool Started { get; set; }
}
