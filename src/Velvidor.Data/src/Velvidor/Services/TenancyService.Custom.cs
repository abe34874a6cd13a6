namespace Velvidor.Services
{
    public partial class TenancyService
    {
        /// <summary>The "Client" options come from the client tables, the "Menu" options from the app settings.</summary>
        public T OptionsLoadCustom<T>(T instance, int CompanyId, AppConfiguration config) where T : TenancyOption
            => instance.Name switch
            {
                "Client" => ClientFind(CompanyId, config) as T ?? instance,
                "Menu" => MenuFind(CompanyId, config) as T,
                _ => instance
            };
    }
}
