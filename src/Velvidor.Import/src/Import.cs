/*
 * Helpers that turn spreadsheet cell text into booleans and choice positions by exact,
 * case-sensitive comparison against fixed word lists, plus an attribute that carries a name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Velvidor
{
    public static class ImportHelper
    {
        /// <summary>
        /// These arrays are shared by every parse method below, and matching is exact, so lowercase
        /// yes or Yes with a trailing space is not found.
        /// </summary>
        public static string[] TrueValues = new string[] { "Evet", "Yes", "Doğru", "Correct" };
        public static string[] FalseValues = new string[] { "Hayır", "No", "Yanlış", "Wrong" };
        public static string[] ReadyValues = new string[] { "Hazır" };
        /// <summary>
        /// Null, empty or unlisted text returns defaultValue; TrueValues is checked first, so a
        /// word placed in both lists would give true.
        /// </summary>
        public static bool ParseBoolean(string data, bool defaultValue = false)
        {
            if (!string.IsNullOrEmpty(data))
            {
                if (TrueValues.Contains(data))
                {
                    return true;
                }

                if (FalseValues.Contains(data))
                {
                    return false;
                }
            }

            return defaultValue;
        }
        /// <summary>
        /// Same lookup as ParseBoolean, but the result is 1 or 0, and unmatched text returns
        /// defaultValue.
        /// </summary>
        public static byte ParseBooleanByte(string data, byte defaultValue = 0)
        {
            if (!string.IsNullOrEmpty(data))
            {
                if (TrueValues.Contains(data))
                {
                    return 1;
                }

                if (FalseValues.Contains(data))
                {
                    return 0;
                }
            }

            return defaultValue;
        }
        /// <summary>
        /// True only for an exact match in ReadyValues; null, empty and any other text give false.
        /// </summary>
        public static bool ParseReady(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                if (ReadyValues.Contains(data))
                {
                    return true;
                }

            }


            return false;
        }

        /// <summary>
        /// Returns a 1-based position: with values A, B, C the text B gives 2; no match or empty
        /// text gives null.
        /// </summary>
        public static int? ParseChoicesOrNull(string data, params string[] values)
        {
            if (!string.IsNullOrEmpty(data))
            {
                int i = 1;

                foreach (var item in values)
                {
                    if (item == data)
                    {
                        return i;
                    }

                    i = i + 1;
                }
            }

            return null;
        }

        /// <summary>
        /// Falls back to 0, which looks the same as a match on the first value.
        /// </summary>
        public static int ParseChoices(string data, params string[] values)
        {
            return ParseChoices(data, 0, values);
        }

        /// <summary>
        /// Returns a 0-based position, unlike ParseChoicesOrNull: with values A, B, C the text B
        /// gives 1; no match or empty text gives dValue, and with duplicate values the first
        /// position wins.
        /// </summary>
        public static int ParseChoices(string data, int dValue, params string[] values)
        {
            if (!string.IsNullOrEmpty(data))
            {
                int i = 0;

                foreach (var item in values)
                {
                    if (item == data)
                    {
                        return i;
                    }

                    i = i + 1;
                }
            }

            return dValue;
        }
    }

    /// <summary>
    /// Attribute that carries a single name, set through its constructor.
    /// </summary>
    public class TImport : Attribute
    {
        #region Properties

        private string _Name;

        public string Name { get => _Name; set => _Name = value; }

        #endregion
        public TImport(string name)
        {
            
            this.Name= name;
        } 
       
    }
}
