/*
 * Detail view of one VClass item: its course, name, link, id and a status message. The ids here
 * are non-nullable ints, so an unset id is 0.
 */
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Models;
using Velvidor.Platform.Models.Data;

namespace Velvidor.Campus.Student.ViewModels
{
    public class VClassDetails
    {
        public string CourseName { get; set; }
        public int CourseId { get; set; }
        public string Name { get; set; }

        public string Url { get; set; }
        public int VClassId { get; set; }

        public string StatusMessage { get; set; }
    }
}
