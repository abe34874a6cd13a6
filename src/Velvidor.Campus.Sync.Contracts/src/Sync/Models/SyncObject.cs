/*
 * Record shapes for a sync run as stored in MongoDB. SyncObject is the run itself, with its state
 * and counters. SCourseCore tracks each course through its stages. SCourseEnrollments and
 * SCourseStudents hold one course's rows under the same SyncId, UnitId and CourseId keys, so a
 * course's progress, enrollments and students can be matched by those fields. SEnrollment is one
 * flattened enrollment row that also carries its own outcome. SGroup totals the same counters for
 * each group.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System.Runtime.Serialization;

namespace Velvidor.Campus.Sync.Models;
public class SyncObject
{
    /// <summary>
    /// BsonId makes this the MongoDB document key, and JsonIgnore keeps it out of System.Text.Json
    /// output, so API callers never see the ObjectId.
    /// </summary>
    [BsonId, DataMember, JsonIgnore]
    public ObjectId _id { get; set; }
    public int SyncId { get; set; }
    public string SyncType { get; set; }

    public SyncObject(){}
    /// <summary>
    /// Copies only the course, unit, sync id and the start and completed dates from the view. Every
    /// other property keeps its default: zero counters, a default State and null names.
    /// </summary>
    public SyncObject(SyncView s) {
        CourseId = s.CourseId;
        CompletedDate = s.CompletedDate;
        StartDate = s.StartDate;
        SyncId = s.SyncId;
        UnitId = s.UnitId;
    }
    public DateTime? StartDate { get; set; }
    public DateTime? CompletedDate { get; set; }
    public string SyncUser { get; set; }
    public SyncState State { get; set; }
    public string StateMessage { get; set; }
    /// <summary>
    /// Holds the failure as a full Exception object rather than only a message, next to
    /// StateMessage.
    /// </summary>
    public Exception StateError { get; set; }
    public int CompanyId { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseName { get; set; }
    public string FileUrl { get; set; }
    public string FileName { get; set; }
    public int CoursesCount { get; set; }
    public int GroupsCount { get; set; }
    public int LessonsCount { get; set; }
    /// <summary>
    /// UnMappedCount and UnMappedStudentCount are separate totals, both kept as plain ints next to
    /// the other counters.
    /// </summary>
    public int UnMappedCount { get; set; }
    public int UnMappedStudentCount { get; set; }
    public int EnrollmentsCount { get; set; }
    public int StudentsCount { get; set; }
    public int StudentAdded { get; set; }
    public int StudentAddedError { get; set; }
    public int StudentChanged { get; set; }
    public int StudentChangedError { get; set; }
    public int StudentCanceled { get; set; }
    public int StudentCanceledError { get; set; }
    public int StudentReturned { get; set; }
    public int StudentReturnedError { get; set; }
    public int StudentDublicated { get; set; }
}
/// <summary>
/// Per-course progress record. Each of the four stage flags (Started, Loaded, Checked, Completed)
/// has a matching nullable date, so a stage can be marked done while its time stays null unless
/// both are set together.
/// </summary>
public class SCourseCore
{
    [BsonId, DataMember, JsonIgnore]
    public ObjectId _id { get; set; }

    public int? SyncId { get; set; }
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
    /// Status, Step and Progress are free values: no range or allowed set is enforced here.
    /// </summary>
    public int Status { get; set; }
    public string Step { get; set; }
    public int Progress { get; set; }
}
/// <summary>
/// Enrollment rows for one course, keyed by the same nullable SyncId, UnitId and CourseId as
/// SCourseCore. Enrollments is null until it is assigned.
/// </summary>
public class SCourseEnrollments
{
    [BsonId, DataMember, JsonIgnore]
    public ObjectId _id { get; set; }
    public int? SyncId { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseName { get; set; }

    public List<SEnrollment> Enrollments { get; set; }
}
/// <summary>
/// Student rows for one course, with the same key fields as SCourseEnrollments. Students is null
/// until it is assigned.
/// </summary>
public class SCourseStudents
{
    [BsonId, DataMember, JsonIgnore]
    public ObjectId _id { get; set; }
    public int? SyncId { get; set; }
    public int? UnitId { get; set; }
    public string UnitName { get; set; }
    public int? CourseId { get; set; }
    public string CourseName { get; set; }

    public List<SStudent> Students { get; set; }
}
/// <summary>
/// One enrollment flattened into a single row: where the lesson sits (faculty, department, lesson),
/// who the user is, and which enrollment and group it belongs to. The Changed* fields hold incoming
/// values next to the current ones, so a row can show both sides of a change.
/// </summary>
public class SEnrollment
{
    public int? FacultyId { get; set; }
    public string FacultyName { get; set; }
    public int? DepartmentId { get; set; }
    public string DepartmentName { get; set; }
    public int? LessonId { get; set; }
    public string LessonName { get; set; }

    /// <summary>
    /// Each user, enrollment and group has both an int id and a Guid key. The two forms are
    /// independent properties, and nothing here keeps them in step.
    /// </summary>
    public int UserId { get; set; }
    public Guid UserKey { get; set; }
    public string UName { get; set; }
    public string StudentNo { get; set; }
    public string IdentityNo { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string Photo { get; set; }
    public int Gender { get; set; }

    public int EnrollmentId { get; set; }
    public Guid EnrollKey { get; set; }
    public int GroupId { get; set; }
    public Guid GroupKey { get; set; }
    public string GroupName { get; set; }
    /// <summary>
    /// Canceled and ChangedGroupId are separate, so one row can be marked canceled and also carry a
    /// group move.
    /// </summary>
    public bool Canceled { get; set; }
    public int? ChangedGroupId { get; set; }
    public string ChangedGroupName { get; set; }
    public string ChangedName { get; set; }
    public string ChangedSurname { get; set; }
    public string ChangedEmail { get; set; }
    public string ChangedPhoneNumber { get; set; }
    public string ChangedPhoto { get; set; }

    /// <summary>
    /// Success, Error and Message record what happened to this row, so a single failed row can be
    /// reported without failing the whole course.
    /// </summary>
    public bool Success { get; set; }
    public Exception Error { get; set; }
    public string Message { get; set; }
}
/// <summary>
/// Per-group tallies in the shape of the course counters. It has no _id member, unlike the course
/// records.
/// </summary>
public class SGroup
{
    public int? SyncId { get; set; }
    public int? CourseId { get; set; }
    public int? GroupId { get; set; }
    public string GroupName { get; set; }

    public int EnrollmentsCount { get; set; }
    public int CanceledCount { get; set; }
    public int ReturnedCount { get; set; }
    public int StudentsCount { get; set; }
    public int AddedCount { get; set; }
    public int DublicatedCount { get; set; }
    public int ChangedCount { get; set; }
    public int GroupsCount { get; set; }
    public int LessonsCount { get; set; }
    public int UnMappedCount { get; set; }
    public int Status { get; set; }
    public string StatusText { get; set; }

    public bool Success { get; set; }
    public string Message { get; set; }
}
