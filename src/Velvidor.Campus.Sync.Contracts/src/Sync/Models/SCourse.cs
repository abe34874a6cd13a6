/*
 * Holds one course's sync record as a MongoDB document whose ObjectId _id is its key and is left
 * out of JSON. Scalar fields track the stage flags with their dates, per-outcome student counters,
 * and the current Step, Status and Progress. The lists hold the groups, lessons, students and
 * enrollments gathered for the course. BaseGet copies the scalars into a lighter SCourseCore
 * stamped with a given step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Campus.Sync.Models;

public class SCourse
{
    [BsonId] [JsonIgnore] [DataMember] public ObjectId _id { get; set; }
    public int? SyncId { get; set; }
    public int? PUnitId { get; set; }
    public string PUnitName { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseName { get; set; }
    public bool Started { get; set; }
    public bool Loaded { get; set; }
    public bool Checked { get; set; }
    public bool Completed { get; set; }
    public DateTime? StartedDate { get; set; }
    public DateTime? LoadedDate { get; set; }
    public DateTime? CheckedDate { get; set; }
    public DateTime? CompletedDate { get; set; }
    public int EnrollmentsCount { get; set; }
    public int StudentsCount { get; set; }
    public int StudentCanceled { get; set; }
    public int StudentCanceledError { get; set; }
    public int StudentReturned { get; set; }
    public int StudentReturnedError { get; set; }
    public int StudentAdded { get; set; }
    public int StudentAddedError { get; set; }
    public int StudentChanged { get; set; }
    public int StudentChangedError { get; set; }
    public int StudentDublicated { get; set; }
    public int GroupsCount { get; set; }
    public int LessonsCount { get; set; }
    public int UnMappedCount { get; set; }
    public int UnMappedStudentCount { get; set; }
    /// <summary>
    /// The constructor fills this int with a SyncState value cast to int.
    /// </summary>
    public int Status { get; set; }
    public string Step { get; set; }
    public string StatusText { get; set; }
    public int Progress { get; set; }
    /// <summary>
    /// A new course starts at step "Course" with Status set to SyncState.Loading, which is 1. Every
    /// list is non-null, so callers can add to any list without a null check.
    /// </summary>
    public SCourse()
    {
        Step = "Course";
        Status = (int)SyncState.Loading;
        Groups = new();
        Lessons = new();
        UnMapped = new();
        DublicatedStudents = new();
        Students = new();
        Added = new();
        Enrollments = new();
        Canceled = new();
        Canceled = new();
        Changed = new();
        Returned = new();
    }
    public List<SGroup> Groups { get; set; }
    public List<SLesson> Lessons { get; set; }
    public List<SLesson> UnMapped { get; set; }
    public List<string> DublicatedStudents { get; set; }
    public List<SStudent> Students { get; set; }
    public List<SStudent> Added { get; set; }
    public List<SEnrollment> Enrollments { get; set; }
    public List<SEnrollment> Canceled { get; set; }
    public List<SEnrollment> Changed { get; set; }
    public List<SEnrollment> Returned { get; set; }
    /// <summary>
    /// BaseGet carries no lists and leaves out PUnitId, PUnitName, StatusText, Progress and the
    /// error counters such as StudentAddedError, so those exist only on the full record. The step
    /// argument replaces Step instead of copying it.
    /// </summary>
    public SCourseCore BaseGet(string step) => new SCourseCore
    {
        Step = step,
        StudentAdded = StudentAdded,
        StudentCanceled = StudentCanceled,
        StudentChanged = StudentChanged,
        Checked = Checked,
        CheckedDate = CheckedDate,
        Completed = Completed,
        CompletedDate = CompletedDate,
        CourseId = CourseId,
        CourseName = CourseName,
        StudentDublicated = StudentDublicated,
        EnrollmentsCount = EnrollmentsCount,
        GroupsCount = GroupsCount,
        LessonsCount = LessonsCount,
        Loaded = Loaded,
        LoadedDate = LoadedDate,
        StudentReturned = StudentReturned,
        Started = Started,
        StartedDate = StartedDate,
        Status = Status,
        StudentsCount = StudentsCount,
        SyncId = SyncId,
        UnitId = UnitId,
        UnitName = UnitName,
        UnMappedCount = UnMappedCount,
        UnMappedStudentCount = UnMappedStudentCount,
    };
}
