/*
 * Builds the setter expression that EF Core's ExecuteUpdate expects, one assignment at a time. It
 * starts from the identity lambda b => b, and each SetProperty call wraps the current body in
 * another SetProperty call on the same parameter.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query;

namespace Velvidor.Ef;

public class SetPropertyBuilder<TSource>
{
    public Expression<Func<SetPropertyCalls<TSource>, SetPropertyCalls<TSource>>> SetPropertyCalls { get; private set; } = b => b;

    public SetPropertyBuilder<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, TProperty value)
    {
        // A constant value is wrapped as the lambda _ => value, so both overloads produce the same
        // expression shape.
        return SetProperty(propertyExpression, _ => value);
    }
        
    public SetPropertyBuilder<TSource> SetProperty<TProperty>(Expression<Func<TSource, TProperty>> propertyExpression, Expression<Func<TSource, TProperty>> valueExpression)
    {
        // For example, SetProperty(x => x.Name, "a") followed by SetProperty(x => x.Age, x =>
        // x.Age + 1) yields b => b.SetProperty(x => x.Name, _ => "a").SetProperty(x => x.Age, x =>
        // x.Age + 1).
        SetPropertyCalls = SetPropertyCalls.Update(
            body: Expression.Call(
                SetPropertyCalls.Body,
                nameof(SetPropertyCalls<TSource>.SetProperty),
                [typeof(TProperty)],
                propertyExpression, valueExpression),
            parameters: SetPropertyCalls.Parameters);

        return this;
    }
}
