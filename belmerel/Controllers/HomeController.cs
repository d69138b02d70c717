/*
 * Serves the signed-in home and privacy pages, plus an uncached error page that shows the current
 * trace id.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using belmerel.Models;
using Microsoft.AspNetCore.Authorization;

namespace belmerel.Controllers;

[Authorize]
public class HomeController(ILogger<HomeController> logger) : Controller
{
    private readonly ILogger<HomeController> _logger = logger;

    public IActionResult Index()
    {
        return View();
    }

    public IActionResult Privacy()
    {
        return View();
    }

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        // Uses the ambient Activity id when one is running and falls back to the request's
        // TraceIdentifier otherwise.
        return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
    }
}
