namespace Velvidor
{
    public partial class TenancyOptionsFactory
    {
        public static string OptionsKey<T>(int companyId) => $"options_{companyId}_{typeof(T).Name}";

        /// <summary>The company of the request's host, or option set T of that company, kept in the cache.</summary>
        public T Create<T>() where T : TenancyOption
        {
            var company = Company;
            if (company is T model) return model;
            return App.TryGet(OptionsKey<T>(company.CompanyId),
                () => Tenancy.OptionsLoad(Activator.CreateInstance<T>(), company.CompanyId, Config.Value), CacheTime);
        }
    }
}
