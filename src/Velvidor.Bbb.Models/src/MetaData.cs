/*
 * Holds metadata strings, an optional date, number and flag that XmlSerializer reads and writes as
 * child elements named by each XmlElement attribute, so those names, not the property names, fix
 * the XML format.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Velvidor.Bbb
{
    public class MetaData
    {
        [XmlElement("companyid")]
        public string CompanyId { get; set; }

        [XmlElement("companyname")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Binds to the unitid element whatever the property is called, so renaming the property
        /// leaves the XML unchanged.
        /// </summary>
        [XmlElement("unitid")]
        public string UniId { get; set; }

        [XmlElement("unitname")]
        public string UnitName { get; set; }

        [XmlElement("courseid")]
        public string CourseId { get; set; }

        [XmlElement("coursename")]
        public string CourseName { get; set; }

        [XmlElement("cuid")]
        public string CUId { get; set; }

        [XmlElement("cuname")]
        public string CUName { get; set; }

        /// <summary>
        /// Nullable types leave the property null when its element is absent, rather than a default
        /// date, zero or false.
        /// </summary>
        [XmlElement("cdate")]
        public DateTime? CDate { get; set; }
        
        /// <summary>
        /// XML names are case-sensitive, so vClassid and isBreakout must match the incoming element
        /// spelling exactly.
        /// </summary>
        [XmlElement("vClassid")]
        public int? VClassId { get; set; }
        
        [XmlElement("isBreakout")]
        public bool? IsBreakout { get; set; }

        [XmlElement("endcallbackurl")]
        public string EndCallbackurl { get; set; }

    }
}
