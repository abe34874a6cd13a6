using System.Text.Json;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Velvidor.Alerts
{
    /// <summary>Kind of a message shown to the user; the names are the CSS classes of the message box.</summary>
    public enum AlertType
    {
        success,
        error,
        warning
    }

    /// <summary>A message shown to the user on the next page.</summary>
    public class Alert
    {
        public AlertType Type { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
    }

    /// <summary>Alerts kept in TempData (as JSON under "Alerts") until the next request reads them.</summary>
    public static class AlertTempDataExtensions
    {
        public const string Key = "Alerts";

        public static void Alert(this ITempDataDictionary tempData, Alert alert)
        {
            var alerts = tempData.Peek(Key) is string json ? JsonSerializer.Deserialize<List<Alert>>(json) : new List<Alert>();
            alerts.Add(alert);
            tempData[Key] = JsonSerializer.Serialize(alerts);
        }
    }
}

namespace Velvidor.AspNetCore.Mvc
{
    /// <summary>Marks the page models of the framework.</summary>
    public interface IVelvidorPageModel
    {
    }
}
