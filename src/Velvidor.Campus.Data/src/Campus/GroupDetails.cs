/*
 * View model for a group's details page: it adds term, publish flag and enrollment count to the
 * shared group fields.
 */
namespace Velvidor.Campus
{
    public class GroupDetails : GroupBase
    {
        public override string Mode { get => "Details"; }

        public int? TermId { get; set; }

        public bool Published { get; set; }

        public string TermName { get; set; }

        public int EnrollmentsCount { get; set; }


    }
}
