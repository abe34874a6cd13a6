/*
 * Form model for creating or editing a group. It adds term, calendar, name and publish flag, and
 * overrides CourseId, UnitId and GroupId only to mark them [Required].
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus
{
    public class GroupEdit : GroupBase
    {
        public override string Mode { get => "Edit"; }

        public GroupEdit() : base()
        {
            // Starts with an empty list keyed by TermId and labelled by Name, so TermList is never
            // null before the caller supplies the real terms.
            TermList = new SelectList(new List<TermCore>(), nameof(TermCore.TermId), nameof(TermCore.Name));
        }

        [Display(Name = "Dönem")]
        [Required]
        public int? TermId { get; set; }

        public SelectList TermList { get; set; }

        public int? CalendarId { get; set; }

        [Required]
        public override int? CourseId { get => base.CourseId; set => base.CourseId = value; }

        [Required]
        public override int? UnitId { get => base.UnitId; set => base.UnitId = value; }

        [Required]
        [Display(Name = "Grup")]
        public string Name { get; set; }

        [Display(Name = "Yayınla")]
        public bool Published { get; set; }

        [Required]
        [Display(Name = "Anahtar")]
        public override int? GroupId { get => base.GroupId; set => base.GroupId = value; }

        [Display(Name = "Dönem")]
        public string TermName { get; set; }

    }
}
