/*
 * Flat record of one user's virtual-class participation: status, optional first and last
 * attendance, live and replay counts, code, url and three durations. Unlike the content and exam
 * records it holds no child list, and no unit is stated for the durations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Velvidor.Campus.Models;
using Velvidor.Platform.Models;

namespace Velvidor.Campus.Sync.Models
{
    public class VClassEnrollmentBak
    {

        public int CourseId { get; set; }

        public int GroupId { get; set; }

        public int CEId { get; set; }

        public int VClassId { get; set; }

        public int UserId { get; set; }

        public int EnrollmentId { get; set; }

        public Guid UniqueKey { get; set; }

        public byte Status { get; set; }

        public DateTime? AttFirst { get; set; }

        public DateTime? AttLast { get; set; }

        public int LiveCount { get; set; }

        public int ReplayCount { get; set; }

        public string Code { get; set; }

        public string Url { get; set; }

        public int Duration { get; set; }

        public int DurationCam { get; set; }

        public int DurationMic { get; set; }
    }
}
