/*
 * Input for creating a group. Nullable ints marked Required make a missing term, course or unit
 * fail validation instead of arriving as 0. GroupService.Create relies on this because it reads
 * TermId and CourseId with .Value.
 */
using System.ComponentModel.DataAnnotations;
using Velvidor.Models;

namespace Velvidor.Campus
{
    public class GroupAdd : IGroupCreate
    {

        #region Constructors

        public GroupAdd() : base()
        {
        }

		#endregion Constructors
		#region Properties

        [Display(Name = "Dönem")]
		[Required]
		public int? TermId { get; set; }

		[Required]
		public int? CourseId { get; set; }

		[Required]
		public int? UnitId { get; set; }

		[Required]
		[Display(Name = "Grup")]
		public string Name { get; set; }

        public bool Published { get; set; }

		#endregion Properties
    }
}
