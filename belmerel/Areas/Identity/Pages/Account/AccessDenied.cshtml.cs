/*
 * Serves the access-denied page, and OnGet does nothing beyond rendering it.
 */
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace belmerel.Areas.Identity.Pages.Account
{
	public class AccessDeniedModel : PageModel
	{
		public void OnGet()
		{ }
	}
}
