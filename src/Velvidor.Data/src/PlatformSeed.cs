/*
 * Holds platform-wide reference data for seeding, one slot per entity type, on top of the context
 * and file path kept by SeedBase; the class itself only stores values and writes nothing to the
 * database.
 */
namespace Velvidor.Data
{
    /// <summary>
    /// Platform Based Seed Implementation
    /// </summary>
    public class PlatformSeed : SeedBase
    {
        /// <summary>
        /// UserFullName
        /// </summary>
        public string UserFullName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        /// <param name="seedPath"></param>
        public PlatformSeed(TDb db, string seedPath) : base(db, seedPath)
        {
        }

        /// <summary>
        /// Each of these properties holds a single record rather than a collection and stays null
        /// until a caller sets it.
        /// </summary>
        public Info Info { get; set; }
        public InfoItem InfoItem { get; set; }
        public CalType CalType { get; set; }
        public ClientCategory ClientCategory { get; set; }
        public Role Role { get; set; }
        public Category Category { get; set; }
        public FileType FileType { get; set; }
        public Language Language { get; set; }
        public MailTemplate MailTemplate { get; set; }
        public Setting Setting { get; set; }
        public SubMenu SubMenu { get; set; }
        public SubMenuItem SubMenuItem { get; set; }
        public ContentType ContentType { get; set; }
        public ContentMode ContentMode { get; set; }
        public CourseType CourseType { get; set; }
        public QuestionType QuestionType { get; set; }
        public AppResource AppResource { get; set; }
        public LanguageResx LanguageResx { get; set; }
    }
}
