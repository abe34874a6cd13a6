using System.Text.Json;
using AutoMapper.QueryableExtensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Velvidor.Alerts;

namespace Velvidor
{
    /// <summary>Alert, redirect, projection and tenant-option helpers of the MVC controllers.</summary>
    public abstract partial class TController
    {
        public void Alert(AlertType type, string message, string title = "") => TempData.Alert(new Alert { Type = type, Message = message, Title = title });
        public void Success(string message, string title = "") => Alert(AlertType.success, message, title);
        public void Warning(string message, string title = "") => Alert(AlertType.warning, message, title);
        public void Error(string message, string title = "") => Alert(AlertType.error, message, title);

        /// <summary>Success or error alert from a result, as the page models show it (047 PageModelAlertExtensions.Message).</summary>
        public void Message(TResult result)
        {
            if (string.IsNullOrEmpty(result.Message) && result.Status == ResultStatus.Error)
                result.Message = "Bir hata oluştu. Lütfen tekrar deneyin.";
            if (string.IsNullOrEmpty(result.Message) && result.Status == ResultStatus.Unexpected)
                result.Message = "Beklenmedik bir durum oluştu. Lütfen tekrar deneyin.";
            Alert(result.IsSuccess ? AlertType.success : AlertType.error, result.Message, result.IsSuccess ? "Bildirim" : "Hata");
        }

        /// <summary>The text stored under key in the localizer, or message when the key has no text.</summary>
        private string Localize(string key, string message)
        {
            var text = Localizer?[key];
            return text == null || text.ResourceNotFound ? message : text.Value;
        }

        public void MessageSuccess(string key, string message) => Success(Localize(key, message));
        public void MessageWarning(string key, string message) => Warning(Localize(key, message));
        public void MessageError(string key, string message) => Error(Localize(key, message));

        public void RecordNotFound() => Warning("Kayıt bulunamadı !");
        public void RecordUpdated() => Success("Kayıt güncellendi !");

        public RedirectToActionResult RedirectIndex(string controller = null) => RedirectToAction("Index", controller);

        public IActionResult NotFoundIndex()
        {
            RecordNotFound();
            return RedirectIndex();
        }

        /// <summary>Moves the alerts kept for this request from TempData to ViewBag.Alerts.</summary>
        public void AlertsRender()
        {
            if (TempData[AlertTempDataExtensions.Key] is string json)
                ViewBag.Alerts = JsonSerializer.Deserialize<List<Alert>>(json);
        }

        public IQueryable<T> ProjectTo<T>(IQueryable query, object parameters = null)
            => query.ProjectTo<T>(Mapper.ConfigurationProvider, parameters);

        /// <summary>The first projected row, or null.</summary>
        public Task<T> ProjectAsync<T>(IQueryable query, object parameters = null)
            => ProjectTo<T>(query, parameters).FirstOrDefaultAsync();

        public string IP() => ControllerRequestExtensions.IP(this);

        public string CurrentHost() => ControllerRequestExtensions.CurrentHost(this);

        /// <summary>Reloads option set T of the current company and keeps it for the tenancy options, three days as the factory keeps it.</summary>
        public void OptionsRefresh<T>(AppConfiguration config) where T : TenancyOption, new()
            => Cache.Set(TenancyOptionsFactory.OptionsKey<T>(CompanyId), Tenancy.OptionsLoad(new T(), CompanyId, config), TimeSpan.FromDays(3));

        public void OptionsUpdate<T>(IOptions<AppConfiguration> config) where T : TenancyOption, new()
            => OptionsRefresh<T>(config.Value);
    }

    /// <summary>Client address and site address of a controller's request.</summary>
    public static class ControllerRequestExtensions
    {
        public static string IP(this IController controller)
            => controller.Request.HttpContext.Connection.RemoteIpAddress?.ToString();

        public static string CurrentHost(this IController controller)
            => $"{controller.Request.Scheme}://{controller.Request.Host}";
    }
}
