/*
 * Reads attributes from enum fields by reflection and turns them into display text. GetDisplayName
 * finds the field whose name matches the value's ToString(). It then returns either the
 * DisplayAttribute name or a ShowFormat badge, where the GetFormat template is filled with {0} as
 * LabelType and {1} as DisplayText. GetDisplayNameOld follows the same path but uses a fixed label
 * span template.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Velvidor
{
    public static class EnumsHelper
    {

        public static string GetDisplayName(object en, Display displayFormat = Display.Name)
        {
            // An undefined number such as (MyEnum)99 turns into "99", which matches no field, so
            // GetField returns null and the method returns null.
            var fi = en.GetType().GetField(en.ToString());
            if (fi == null)
            {
                return null;
            }

            if (displayFormat == Display.Name)
            {
                // Only the first DisplayAttribute declared directly on the field is used.
                var att = fi.GetCustomAttributes(typeof(DisplayAttribute), false).Cast<DisplayAttribute>().FirstOrDefault();
                if (att != null)
                {
                    return att.Name;
                }
            }
            else
            {
                var format = fi.GetCustomAttributes(typeof(ShowFormat), false).Cast<ShowFormat>().FirstOrDefault();
                if (format != null)
                {
                    // With LabelType "success" and DisplayText "Paid" the result is "<span
                    // class='badge border border-success text-success'>Paid</span>".
                    return String.Format(format.GetFormat(), format.LabelType, format.DisplayText);
                }

            }


            // A missing attribute gives null, never the plain enum member name.
            return null;
        }

        public static string GetDisplayNameOld(object en, Display displayFormat = Display.Name)
        {
            var fi = en.GetType().GetField(en.ToString());
            if (fi == null)
            {
                return null;
            }

            if (displayFormat == Display.Name)
            {
                var att = fi.GetCustomAttributes(typeof(DisplayAttribute), false).Cast<DisplayAttribute>().FirstOrDefault();
                if (att != null)
                {
                    return att.Name;
                }
            }
            else
            {
                var format = fi.GetCustomAttributes(typeof(ShowFormat), false).Cast<ShowFormat>().FirstOrDefault();
                if (format != null)
                {
                    return String.Format("<span class='label label-white label-{0}'>{1}</span>", format.LabelType, format.DisplayText);
                }

            }


            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ShowFormat : Attribute
    {
        public string DisplayText { set; get; }
        public string LabelType { get; set; }

        public string GetFormat()
        {
            // {0} appears twice, so LabelType sets both the border and the text colour.
            return "<span class='badge border border-{0} text-{0}'>{1}</span>";
        }



    }
}
