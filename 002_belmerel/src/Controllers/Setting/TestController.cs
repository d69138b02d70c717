/*
 * Offers a mail test page at Setting/Test to any signed-in user. The GET renders the form, and the
 * POST takes an email address, records a fixed failure message in TempData and renders the default
 * view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helper;
using belmerel.Data;
using belmerel.Models;
using System.Data.Common;
using System.Reflection.Metadata.Ecma335;
using System.Data.Common;
using System.Net.Mail;

namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class TestController : Controller
{
    // GET
    [HttpGet("Test")]
    public IActionResult Index()
    {
        return View();
    }

    // POST
    [HttpPost("Test")]
    public async Task<IActionResult> Send(string email)
    {
        // TempData keeps this message until it is read, so the view rendered here can display it.
        TempData["Result"] = "실패하였습니다.";

        return View();
    }

    // Error
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
