/*
 * Keyless Entity Framework Core entity type with six integer ids. Having no key, its rows are
 * read-only results that are never change-tracked.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data;

[Keyless]
public class ExamEnroll
{
    public int CourseId { get; set; }

    public int GroupId { get; set; }

    public int ExamId { get; set; }

    public int UserId { get; set; }

    public int CEnrollmentId { get; set; }

    /// <summary>
    /// This is the only nullable id.
    /// </summary>
    public int? EnrollmentId { get; set; }
}
