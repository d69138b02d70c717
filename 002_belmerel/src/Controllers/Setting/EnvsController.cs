using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helper;
using belmerel.Data;
using belmerel.Models;
using System.Data.Common;
using System.Reflection.Metadata.Ecma335;
using System.Data.Common;

namespace belmerel.Controllers.Setting;

/// <summary>
/// The path is Setting/Envs and needs a user the Admin policy lets in. This controller has no POST action.
/// </summary>
[Authorize(Policy = "Admin")]
[Route("Setting")]
public class EnvsController : Controller
{
    [HttpGet("Envs")]
    public IActionResult Index()
    {
        return View();
    }

    /// <summary>
    /// With no caching, each error page carries the current request id.
    /// </summary>
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
