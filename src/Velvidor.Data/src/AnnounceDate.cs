/*
 * Matches announcements with no date limit, or whose limited window has started and not yet ended
 * by the local server clock.
 */
using Velvidor.Specifications;

namespace Velvidor.Data
{
    public class AnnounceDate : Specification<Announce>
    {
        public override System.Linq.Expressions.Expression<Func<Announce, bool>> ToExpression()
        {
            return (announce) => !announce.DateLimit || announce.DateLimit && (announce.DateStart < System.DateTime.Now && announce.DateEnd > System.DateTime.Now);
        }
    }
}
