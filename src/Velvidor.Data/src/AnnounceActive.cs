/*
 * Matches announcements that are not flagged deleted and have Enable set, as an expression a query
 * provider can translate.
 */
using Velvidor.Specifications;

namespace Velvidor.Data
{
    public class AnnounceActive : Specification<Announce>
    {
        public override System.Linq.Expressions.Expression<System.Func<Announce, bool>> ToExpression()
        {
            return (announce) => !announce.Deleted && announce.Enable;
        }
    }
}
