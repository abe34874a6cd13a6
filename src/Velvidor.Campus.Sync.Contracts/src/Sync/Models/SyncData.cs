/*
 * Bundles a sync record with its courses, both as full SCourse records and as SCourseCore
 * summaries.
 */
using System.Collections.Generic;

namespace Velvidor.Campus.Sync.Models;

public class SyncData
{
    public SyncObject Data { get; set; }
    public IEnumerable<SCourse> Courses { get; set; }
    public IEnumerable<SCourseCore> CoursesBase { get; set; }
}
