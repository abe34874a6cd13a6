/*
 * Carries what a person joining a session submits and sees: the server and session to join, their
 * name, the session details and whether joining is possible now.
 */
using Velvidor.Live.Data.Entity;
using System;
using Microsoft.AspNetCore.Mvc.Rendering;
using Velvidor.Live.Manage.ViewModels;
using Velvidor.Bbb.Api;
using Velvidor.Bbb.Models;
using Velvidor.Bbb.ApiClient;
using System.ComponentModel.DataAnnotations;
using Velvidor.Models;
using Velvidor.Bbb.Events;
namespace Velvidor.Live.Manage
{
	public class SessionInvitation
	{
		/// <summary>
		/// Because ServerId is nullable, a missing value fails Required instead of defaulting to
		/// zero.
		/// </summary>
		[Required]
		public int? ServerId { get; set; }

		[Required]
		public Guid SessionKey { get; set; }


		[Required(AllowEmptyStrings = false, ErrorMessage = "Adınızı boş bırakamazsınız")]
		public string FullName { get; set; }
		public string SessionName { get; set; }
		public DateTime StartDate { get; set; }
		public int Duration { get; set; }
		public string CourseName { get; set; }


		public bool Available { get; set; }
		public string AvailableMessage { get; set; }
	}
}
