/*
 * Razor Pages model with a GET handler, kept in the shared views namespace.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace belmerel.Views.Shared
{
	public class _MenuItemModel : PageModel
	{
		public void OnGet()
		{
		}
	}
}
