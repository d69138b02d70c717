/*
 * Shows meta settings at Setting/Meta to any signed-in user. The GET renders the page, and the
 * POST binds a MetaForm and replies with the plain text POST instead of a view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helper;
using belmerel.Data;
using belmerel.Models;
using System.Data.Common;
using System.Reflection.Metadata.Ecma335;
using belmerel.Constants;

namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class MetaController : Controller
{
    // GET
    [HttpGet("Meta")]
    public IActionResult Index()
    {
        return View();
    }

    // POST
    [HttpPost("Meta")]
    public IActionResult Save(MetaForm request)
    {
        // There is no redirect, so the browser stays on this text reply after submitting.
        return Content("POST");
    }

    // Error
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
