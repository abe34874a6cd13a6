/*
 * Same alert helpers as the PageModel set, but for Razor views, writing through the page's
 * TempData. Every overload funnels into Alert(Alert).
 */
using Microsoft.AspNetCore.Mvc.Razor;
using System;
using Velvidor.Alerts;

namespace Velvidor.AspNetCore.Mvc
{
    public static class RazorPageBaseAlertExtensions
    {
        public static void Alert(this RazorPageBase page, Alert alert)
        {
            page.TempData.Alert(alert);
        }

        public static void Alert(this RazorPageBase page, AlertType type, string message, string title = "")
        {
            page.Alert(new Alert() { Type = type, Message = message, Title = title });
        }

        /// <summary>
        /// The result's message is passed through unchanged, so an empty message gives an empty
        /// alert body; there is no default text for error statuses.
        /// </summary>
        public static void Message(this RazorPageBase page, TResult result)
        {

            page.Alert(result.IsSuccess ? AlertType.success : AlertType.error, result.Message, result.IsSuccess ? "Bildirim" : "Hata");

        }


        public static void Success(this RazorPageBase page, string message, string title = "")
        {
            page.Alert(AlertType.success, message, title);
        }

        /// <summary>
        /// The default titles here are in Turkish, while the PageModel helpers default to English.
        /// </summary>
        public static void Error(this RazorPageBase page, string message, string title = "Hata Oluştu")
        {
            page.Alert(AlertType.error, message, title);
        }

        public static void Warning(this RazorPageBase page, string message, string title = "Uyarı!")
        {
            page.Alert(AlertType.warning, message, title);
        }
    }
}
