/*
 * Adapts the factory to ITenancyOptions; Value calls Factory.Create on every read, so repeated
 * reads are not cached.
 */
namespace Velvidor
{
    public class TenancyOptions<T> : ITenancyOptions<T>
        where T : TenancyOption
    {
        private ITenancyOptionsFactory Factory;

        public TenancyOptions(ITenancyOptionsFactory factory)
        {
            Factory = factory;
        }

        public T Value => Factory.Create<T>();
    }
}
