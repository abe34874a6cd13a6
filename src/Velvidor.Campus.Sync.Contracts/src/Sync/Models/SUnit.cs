/*
 * Holds one unit's sync record as a MongoDB document. SUnitCore keeps the key, stage flags with
 * dates, counters, Status, Step and Progress. SUnit inherits these and adds the gathered groups,
 * lessons, students and enrollments. BaseGet snapshots the inherited scalars into a new SUnitCore
 * under a given step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Velvidor.Campus.Sync.Models;

/// <summary>
/// SUnit has no constructor, so unlike SCourse its lists are null until something assigns them.
/// </summary>
public class SUnit : SUnitCore
{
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
    /// The snapshot is a new SUnitCore, not this object, so it carries none of the lists. It also
    /// omits _id, Progress and the error counters such as StudentCanceledError, which leaves the
    /// new _id at its default.
    /// </summary>
    public SUnitCore BaseGet(string step) => new SUnitCore
    {
        Step = step,
        StudentAdded = StudentAdded,
        StudentCanceled = StudentCanceled,
        StudentChanged = StudentChanged,
        Checked = Checked,
        CheckedDate = CheckedDate,
        Completed = Completed,
        CompletedDate = CompletedDate,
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
public class SUnitCore
{
    /// <summary>
    /// BsonId makes this the Mongo document id, and JsonIgnore keeps it out of JSON.
    /// </summary>
    [BsonId] [JsonIgnore] [DataMember] public ObjectId _id { get; set; }
    public int? SyncId { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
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
    /// Status is an int; SCourse fills its own Status field from SyncState.
    /// </summary>
    public int Status { get; set; }
    public string Step { get; set; }
    public int Progress { get; set; }
}
