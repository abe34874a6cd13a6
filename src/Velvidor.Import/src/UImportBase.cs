/*
 * Import row base built on IValidImport's parameterless Validate that adds raw content, an
 * ImportMode outcome and display values derived from it. ImportColor and ImportText turn the mode
 * into a style word and a label, and ValidMessage renders the collected validation messages as
 * HTML badge spans. Only Content, Import and ImportColor carry JsonIgnore, so ImportText,
 * ImportMessage and ValidMessage are written when the object is serialized with System.Text.Json.
 */
using System.Linq;
using System.Text.Json.Serialization;

namespace Velvidor
{
    public abstract class UImportBase : IValidImport
    {
        /// <summary>
        /// Runs the IValidImport constructor, so the row starts valid with an empty message list.
        /// </summary>
        public UImportBase():base()
        {
        }

        [JsonIgnore]
        public string Content { get; set; }
        [JsonIgnore]
        public ImportMode Import { get; set; }
        [JsonIgnore]
        public string ImportColor
        {
            get
            {
                // Invalid, Same, Warning and every other mode without a case fall to secondary.
                switch (Import)
                {
                    case ImportMode.Added:
                        return "info";
                    case ImportMode.Updated:
                        return "success";
                    case ImportMode.Deleted:
                        return "warning";
                    case ImportMode.Exist:
                        return "primary";
                    case ImportMode.None:
                        return "secondary";
                    case ImportMode.Error:
                        return "danger";
                    default:
                        return "secondary";
                }
            }
        }
        public string ImportText
        {
            get
            {
                // Invalid has its own label here; the remaining uncovered modes show a dash.
                switch (Import)
                {
                    case ImportMode.Added:
                        return "Eklendi";
                    case ImportMode.Updated:
                        return "Güncellendi";
                    case ImportMode.Deleted:
                        return "Silindi";
                    case ImportMode.Exist:
                        return "Zaten var";
                    case ImportMode.Error:
                        return "Hata Oluştu";
                    case ImportMode.Invalid:
                        return "Geçersiz";
                    case ImportMode.None:
                        return "-";
                    default:
                        return "-";
                }
            }
        }
        public string ImportMessage { get; set;}
        /// <summary>
        /// Produces one badge span per message, joined by a single space, so two messages give two
        /// spans with a space between them; it returns null, not an empty string, when there are no
        /// messages.
        /// </summary>
        public string ValidMessage {
            get
            {
                if (ValidMessages != null && ValidMessages.Count > 0)
                {
                    return string.Join(' ', ValidMessages.Select(t => "<span class='badge border border-warning text-warning'>" + t.Message + "</span>"));
                }
                return null;
            }
        }
    }

}
