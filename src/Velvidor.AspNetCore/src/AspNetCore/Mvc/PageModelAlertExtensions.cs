/*
 * Razor PageModel helpers that build an Alert from a type, message and title, or from a TResult,
 * and hand it to the TempData Alert extension. Every overload ends in the Alert(Alert) method, so
 * changing how alerts are stored only touches that one call. The redirect variants set the alert
 * first and then return a RedirectResult, so the alert must outlive the current request to be
 * shown after the redirect.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System;
using Velvidor.Alerts;

namespace Velvidor.AspNetCore.Mvc
{
    public static class PageModelAlertExtensions
    {
        public static void Alert(this PageModel model, Alert alert)
        {
            model.TempData.Alert(alert);
        }

        public static void Alert(this PageModel model, AlertType type, string message, string title = "")
        {
            model.Alert(new Alert() { Type = type, Message = message, Title = title });
        }

        public static void Message(this PageModel model, TResult result)
        {
            // Defaults are only filled for an empty message whose status is Error or Unexpected;
            // any other status keeps its empty message. The default is written back into the
            // caller's result object.
            if (result.Message.IsNullOrEmpty())
            {

                if (result.Status == ResultStatus.Error)
                    result.Message = "Bir hata oluştu. Lütfen tekrar deneyin.";
                if (result.Status == ResultStatus.Unexpected)
                    result.Message = "Beklenmedik bir durum oluştu. Lütfen tekrar deneyin.";
            }

            // IsSuccess alone picks the alert type and title: true gives a success alert titled
            // "Bildirim", false gives an error alert titled "Hata".
            model.Alert(result.IsSuccess ? AlertType.success : AlertType.error, result.Message, result.IsSuccess ? "Bildirim" : "Hata");
        }

        /// <summary>
        /// Sets the alert before redirecting. The redirect is temporary (302), and url defaults to
        /// the site root.
        /// </summary>
        public static RedirectResult MessageRedirect(this PageModel model, TResult result, string url = "/")
        {
            model.Message(result);
            return new RedirectResult(url);
        }

        public static void Success(this PageModel model, string message, string title = "")
        {
            model.Alert(AlertType.success, message, title);
        }

        public static void Error(this PageModel model, string message, string title = "Error!")
        {
            model.Alert(AlertType.error, message, title);
        }

        public static RedirectResult ErrorRedirect(this PageModel model, string message, string url = "/")
        {
            // The title is passed as empty, unlike Error, which defaults to "Error!".
            model.Alert(AlertType.error, message, "");
            return new RedirectResult(url);
        }

        public static void Warning(this PageModel model, string message, string title = "Warning!")
        {
            model.Alert(AlertType.warning, message, title);
        }
    }
}
