/*
 * Flat display row for one student event. It holds the course and group, the event's id, status
 * and name, and the student's EnrollStatus with its colour and messages. It also carries type
 * details, an availability flag and an optional date window. It does not inherit StudentBase, and
 * EnrollStatus is a plain int here rather than the enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.Models
{
    public class StudentEvent
    {
        public int? CourseId { get; set; }
        public string CourseName { get; set; }
        public int? GroupId { get; set; }
        public string GroupName { get; set; }


        public int? EventId { get; set; }
        public int EventStatus { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }

        public int EnrollStatus { get; set; }
        public string StatusColor { get; set; }
        public string StatusDesc { get; set; }
        public string StatusMessage { get; set; }
        public int TypeGroup { get; set; }
        public int TypeId { get; set; }
        public string TypeName { get; set; }
        public bool Avaible { get; set; }
        public string AvaibleMessage { get; set; }
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }

    }
}
