/*
 * Exposes one option value; the out modifier makes this covariant, so
 * ITenancyOptions<TenancyModel> converts to ITenancyOptions<TenancyOption>.
 */
namespace Velvidor
{
    public interface ITenancyOptions<out T> where T : TenancyOption
    {
        T Value { get; }
    }
}
