namespace Velvidor.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// CompanySettingExtenions
    /// </summary>
    public static class CompanySettingExtenions
    {
        /// <summary>
        /// Settings the get.
        /// </summary>
        /// <remarks> Ayar:AltAyar </remarks>
        /// <param name="settings">The settings.</param>
        /// <param name="groupkey">The groupkey.</param>
        /// <param name="settingkey">The settingkey.</param>
        /// <returns></returns>
        public static string SettingGet(this List<CompanySetting> settings, string groupkey, string settingkey)
        {
            // Filters an already-loaded list in memory, with no company filter here. The caller
            // must pass the settings of one company, and only the first of any duplicate key is
            // used.
            var s = settings.FirstOrDefault(t => t.GroupKey == groupkey && t.SettingKey == settingkey);
            return s?.SettingValue;
        }

        /// <summary>
        /// Settings the get.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="settings">The settings.</param>
        /// <param name="groupkey">The groupkey.</param>
        /// <param name="settingkey">The settingkey.</param>
        /// <param name="dValue">The dvalue.</param>
        /// <returns></returns>
        public static T SettingGet<T>(this List<CompanySetting> settings, string groupkey, string settingkey, T dValue)
        {
            CompanySetting item = settings.FirstOrDefault(t => t.GroupKey == groupkey && t.SettingKey == settingkey);
            if (item != null)
            {
                var p = item.SettingValue;
                // A missing row and a blank or whitespace value both give the default. A value
                // that is present but cannot be parsed throws.
                if (string.IsNullOrWhiteSpace(p))
                    return dValue;

                // Enum names are matched case-insensitively. Convert.ChangeType cannot convert to
                // enums, which is why they take their own path.
                if (typeof(T).IsEnum)
                    return (T)Enum.Parse(typeof(T), p, true);

                // Convert.ChangeType uses the current culture, so a value such as "1,5" can parse
                // differently from one culture to another.
                return (T)Convert.ChangeType(p, typeof(T));
            }

            return dValue;
        }

        /// <summary>
        /// Settings the set.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Db">The database.</param>
        /// <param name="companyid">The companyid.</param>
        /// <param name="groupkey">The groupkey.</param>
        /// <param name="settingkey">The settingkey.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static T SettingSet<T>(this TDb Db, int companyid, string groupkey, string settingkey, T value)
        {
            // A null value is never written or removed here. Only the string overload deletes, and
            // only for null or empty input.
            if (value != null)
                Db.SettingSet(companyid, groupkey, settingkey, value.ToString());

            return value;
        }

        /// <summary>
        /// Settings the set.
        /// </summary>
        /// <param name="Db">The database.</param>
        /// <param name="companyid">The companyid.</param>
        /// <param name="groupkey">The groupkey.</param>
        /// <param name="settingkey">The settingkey.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string SettingSet(this TDb Db, int companyid, string groupkey, string settingkey, string value)
        {
            // Saves right away, once per call. Any other pending changes in this context are
            // committed together with it.
            var item = Db.CompanySetting.FirstOrDefault(t => t.CompanyId == companyid && t.GroupKey == groupkey && t.SettingKey == settingkey);
            if (item != null)
            {
                // Null or empty removes the row and returns null, so an empty string is never
                // stored.
                if (value == null || value == "")
                {
                    Db.CompanySetting.Remove(item);
                    Db.SaveChanges();
                    return null;
                }
                else if (item.SettingValue != value)
                {
                    item.SettingValue = value;
                    Db.SaveChanges();
                    return value;
                }
            }
            else
            {
                // Setting null or empty on a missing row writes nothing and returns the input as
                // given.
                if (value != null && value != "")
                {
                    item = new CompanySetting()
                    {
                        CompanyId = companyid,
                        GroupKey = groupkey,
                        SettingKey = settingkey,
                        SettingType = 1,
                        SettingValue = value
                    };

                    Db.CompanySetting.Add(item);
                    Db.SaveChanges();
                    return value;
                }
            }
            return value;
        }
    }
}
