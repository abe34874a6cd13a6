/*
 * Extends a support ticket with the course, group and enrollment it concerns. It also adds a
 * search text and a list of SupportItem rows, so one object can carry a ticket form and a ticket
 * list together.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class SupportCourse : SupportItem
    {
        public int CourseId { get; set; }
        public int GroupId { get; set; }
        public int EnrollmentId { get; set; }
        public string CourseName { get; set; }
        public string GroupName { get; set; }

        public string Search { get; set; }
        public IEnumerable<SupportItem> Items { get; set; }
    }
}
