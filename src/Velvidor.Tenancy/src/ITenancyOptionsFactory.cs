/*
 * A contract for creating an instance of any TenancyOption subtype on request; TenancyOptions
 * relies on it.
 */
namespace Velvidor
{
    public interface ITenancyOptionsFactory
    {
        T Create<T>() where T : TenancyOption;
    }
}
