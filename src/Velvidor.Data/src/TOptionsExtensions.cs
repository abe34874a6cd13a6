/*
 * Loads per-company settings into TenancyOption objects. CompanySetting rows whose GroupKey equals
 * the option's Name become a key/value dictionary. Each public property of the option whose name
 * matches a key is then set by converting the string value. OptionsGet creates a new instance and
 * OptionsBind fills one the caller supplies, and both set CompanyId first.
 */
using Microsoft.EntityFrameworkCore;

namespace Velvidor.Data
{
    public static class TOptionsExtensions
    {

        /// <summary>
        /// Conversion uses Convert.ChangeType, so "30" lands in an int property as 30, and in an
        /// int? property through its underlying int. A property that fails to convert or set keeps
        /// its value, and the loop moves on to the next one.
        /// </summary>
        public static void OptionsBind<TOptions>(TOptions o, Dictionary<string, string> values) where TOptions : TenancyOption
        {
            try
            {


                var properties = typeof(TOptions).GetProperties();
                foreach (var p in properties)
                {
                    try
                    {

                        // Keys with no matching property are ignored, and a null value leaves the
                        // property unchanged.
                        if (values.ContainsKey(p.Name))
                        {
                            var value = values[p.Name];
                            if (value != null)
                            {
                                var t = Nullable.GetUnderlyingType(p.PropertyType);
                                if (t != null)
                                {
                                    if (value != null)
                                    {
                                        var safeValue = Convert.ChangeType(value, t);
                                        p.SetValue(o, safeValue);
                                    }
                                }
                                else
                                {
                                    var safeValue = Convert.ChangeType(value, p.PropertyType);
                                    p.SetValue(o, safeValue);
                                }


                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void OptionsBind<TOptions>(this Velvidor.Data.TDb Db,int CompanyId, TOptions options) where TOptions : TenancyOption
        {
            options.CompanyId = CompanyId;
            var query = Db.CompanySetting.AsNoTracking().Where(t => t.CompanyId == CompanyId && t.GroupKey == options.Name);
            // Two rows with the same SettingKey in one group make ToDictionary throw, outside the
            // try blocks.
            var values = query.ToDictionary(k => k.SettingKey, v => v.SettingValue);
            OptionsBind(options, values);

        }

        public static TOptions OptionsGet<TOptions>(this Velvidor.Data.TDb Db, int CompanyId) where TOptions : TenancyOption
        {
            var options = Activator.CreateInstance<TOptions>();
            options.CompanyId = CompanyId;
            var query = Db.CompanySetting.AsNoTracking().Where(t => t.CompanyId == CompanyId && t.GroupKey == options.Name);
            var values = query.ToDictionary(k => k.SettingKey, v => v.SettingValue);
            OptionsBind(options, values);
            return options;
        }
    }
}
