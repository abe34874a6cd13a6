/*
 * A plain class with no table or key attributes, carrying a language's code, names, flag and
 * enable state.
 */
namespace Velvidor.Data
{
    /// <summary>A language the site offers.</summary>
    public class LanguageModel
    {
        public int LanguageId { get; set; }
        public string Code { get; set; }
        public string NameShort { get; set; }
        public string Name { get; set; }
        public string Flag { get; set; }
        /// <summary>
        /// Enable is nullable, so an unknown state stays distinct from false.
        /// </summary>
        public bool? Enable { get; set; }
    }
}
