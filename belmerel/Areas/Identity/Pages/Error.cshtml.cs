/*
 * Renders an uncached error page, open to anonymous users, that shows the request's identifier.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace belmerel.Areas.Identity.Pages
{
	[AllowAnonymous]
	[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
	public class ErrorModel : PageModel
	{
		public string? RequestId { get; set; }
		
		public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);

		public void OnGet()
		{
			// Prefers the current Activity's ID and falls back to the request's TraceIdentifier
			// when no Activity is running.
			RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier;
		}
	}
}
