/*
 * Serves the home, privacy and error pages to signed-in users, each action rendering its default
 * view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using belmerel.Middleware;
using belmerel.Helpers;
using Microsoft.AspNetCore.Mvc;
using belmerel.Views.Shared;

namespace belmerel.Controllers;

[Authorize]
public class HomeController : Controller
{
	public IActionResult Index()
	{
		return View();
	}

	public IActionResult Privacy()
	{
		return View();
	}

	/// <summary>
	/// Error responses are marked so that no cache keeps or stores them.
	/// </summary>
	[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
	public IActionResult Error()
	{
		return View();
	}
}
