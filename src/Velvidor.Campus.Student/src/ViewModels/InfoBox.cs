/*
 * Describes a summary tile with a title, an icon, a colour, an optional link, a width and a
 * done-out-of-total pair.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Velvidor.Campus.Models;
using Velvidor.Campus.Student.Models;
using Velvidor.Data;
using Velvidor.Domain.Plan;
using Velvidor.Domain.Plan.Models;
using Velvidor.Extensions.Images.Models;
using Velvidor.Platform.Extensions.Models;
using Velvidor.Platform.Models.Data;
using Velvidor.Services;

namespace Velvidor.Campus.Student.ViewModels
{
    public class InfoBox
    {
        /// <summary>
        /// Only total, ok, title and icon are required. color defaults to "blue", url to null, and
        /// w to 25, which is stored in Width. There is no parameterless constructor, so every
        /// InfoBox is created through this one.
        /// </summary>
        public InfoBox(int total, int ok, string title,string icon, string color="blue" ,string url=null, int w=25)
        {
            Total = total;
            OK = ok;
            Title = title;
            Icon = icon;
            Color = color;
            Url = url;
            Width = w;
        }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string Color { get; set; }
        public string Url { get; set; }
        public int Total { get; set; }
        public int OK { get; set; }
        public int Width { get; set; }
    }
}
