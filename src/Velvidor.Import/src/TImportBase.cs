/*
 * Generic validated import row that adds raw content, an ImportMode outcome and two display values
 * derived from that mode. ImportColor maps the mode to a style word and ImportText maps it to a
 * fixed label. Every member here carries JsonIgnore, so none of them appears in System.Text.Json
 * output.
 */
using System.Text.Json.Serialization;

namespace Velvidor
{
    public abstract class TImportBase<T> : TValidBase<T>
    {
        [JsonIgnore]
        public string Content { get; set; }
        [JsonIgnore]
        public ImportMode Import { get; set; }
        [JsonIgnore]
        public string ImportColor
        {
            get
            {
                // Only six modes have a case of their own; Invalid, Same, Warning and the other
                // modes fall to the default, and aliases such as Add resolve exactly as Added
                // does.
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
        [JsonIgnore]
        public string ImportText
        {
            get
            {
                // Modes without a case, Invalid among them, show the dash.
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
                    case ImportMode.None:
                        return "-";
                    default:
                        return "-";
                }
            }
        }


        [JsonIgnore]
        public string ImportMessage { get; set; }

    }

    /// <summary>
    /// Adds no members; V is only constrained to a class with a parameterless constructor.
    /// </summary>
    public abstract class TImportBase<T, V> : TValidBase<T, V> where V : class, new()
    {
    }
}
