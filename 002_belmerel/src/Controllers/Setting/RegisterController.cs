/*
 * Shows registration settings at Setting/Register to any signed-in user. The GET renders the page,
 * and the POST binds a RegisterForm and answers with the plain text POST.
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
public class RegisterController : Controller
{
    // GET
    [HttpGet("Register")]
    public IActionResult Index()
    {
        return View();
    }

    // POST
    [HttpPost("Register")]
    public IActionResult Save(RegisterForm request)
    {
        // The text reply means no view and no redirect follow the submitted form.
        return Content("POST");
    }

    // Error
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
