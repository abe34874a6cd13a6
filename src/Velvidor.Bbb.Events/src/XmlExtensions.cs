/*
 * Null-tolerant helpers for reading attributes and child elements of an XElement by name, used
 * throughout EventsData. A missing node gives null, false or 0 instead of an exception, and value
 * checks are exact, case-sensitive string comparisons.
 */
namespace Velvidor.Bbb.Events
{
    using System;
    using System.Xml.Linq;

    public static class XmlExtensions
    {
        


        public static bool AttributeHas(this XElement xe, string name)
        {
            return xe.Attribute(name) != null && xe.Attribute(name).Value != null;
        }

        public static bool AttributeIs(this XElement xe, string name, string value)
        {
            if (xe.Attribute(name) == null || xe.Attribute(name).Value == null)
                return false;

            return xe.Attribute(name).Value == value;
        }

        public static string? AttributeValue(this XElement xe, string name)
        {
            if (xe.Attribute(name) == null)
                return null;

            return xe.Attribute(name).Value;
        }

        public static DateTime? AttributeDate(this XElement xe, string name)
        {
            if (xe.Attribute(name) == null)
                return null;

            return xe.Attribute(name).Value.ToDateTime();
        }





        public static bool ElementHas(this XElement xe, string name)
        {
            return xe.Element(name) != null && xe.Element(name).Value != null;
        }

        /// <summary>
        /// Compares the element's Value, which is the concatenated text of all its descendants.
        /// </summary>
        public static bool ElementIs(this XElement xe, string name, string value)
        {
            if (xe.Element(name) == null || xe.Element(name).Value == null)
                return false;

            return xe.Element(name).Value == value;
        }

        public static string? ElementValue(this XElement xe, string name)
        {
            if (xe.Element(name) == null) 
                return null;

            return xe.Element(name).Value;
        }

        /// <summary>
        /// Returns null only when the element is absent; parsing its text is left to ToDateTime.
        /// </summary>
        public static DateTime? ElementDate(this XElement xe, string name)
        {
            if (xe.Element(name) == null)
                return null;

            return xe.Element(name).Value.ToDateTime();
        }

        /// <summary>
        /// Returns 0 for a missing element, but Convert.ToInt64 throws FormatException on
        /// non-numeric text.
        /// </summary>
        public static long ElementLong(this XElement xe, string name)
        {
            if (xe.Element(name) == null)
                return 0;

            return Convert.ToInt64(xe.Element(name).Value);
        }

        /// <summary>
        /// Reads Unix milliseconds and returns null for a missing or non-numeric value. Example:
        /// 90000 is 90 seconds after the epoch in UTC, then shifted to the machine's local zone.
        /// Values outside the range DateTimeOffset supports make FromUnixTimeMilliseconds throw.
        /// </summary>
        public static DateTime? ElementUnixDate(this XElement xe, string name)
        {
            if (xe.ElementHas(name) && long.TryParse(xe.ElementValue(name).AsSpan(), out long t))
                return DateTimeOffset.FromUnixTimeMilliseconds(t).DateTime.ToLocalTime();

            return null;
        }


    }
}
