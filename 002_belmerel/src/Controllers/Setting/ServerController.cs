/*
 * Shows the server page at Setting/Server to any signed-in user, with one GET view and an uncached
 * error view but no POST action.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helper;
using belmerel.Data;
using belmerel.Models;
using System.Data.Common;
using System.Reflection.Metadata.Ecma335;
using System.Data.Common;

namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class ServerController : Controller
{
    // GET
    [HttpGet("Server")]
    public IActionResult Index()
    {
        // The view receives no model, so it can rely only on data it obtains itself.
        return View();
    }

    // Error
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
