using System.Linq.Expressions;

namespace Velvidor.Specifications
{
    /// <summary>A condition on T written as an expression a query can run.</summary>
    public abstract class Specification<T>
    {
        public abstract Expression<Func<T, bool>> ToExpression();
    }

    public static class ExpressionOrExtensions
    {
        /// <summary>left OR right, on left's parameter, so EF can translate it.</summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
            => Expression.Lambda<Func<T, bool>>(Expression.OrElse(left.Body, new Swap(right.Parameters[0], left.Parameters[0]).Visit(right.Body)), left.Parameters);

        private class Swap(ParameterExpression from, ParameterExpression to) : ExpressionVisitor
        {
            protected override Expression VisitParameter(ParameterExpression node) => node == from ? to : node;
        }
    }
}
