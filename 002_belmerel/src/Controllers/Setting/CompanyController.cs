/*
 * Shows company settings at Setting/Company to any signed-in user. The GET renders the page, and
 * the POST binds a CompanyForm and answers with the plain text POST rather than a view.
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
public class CompanyController : Controller
{
    // GET
    [HttpGet("Company")]
    public IActionResult Index()
    {
        return View();
    }

    // POST
    [HttpPost("Company")]
    public IActionResult Save(CompanyForm request)
    {
        // Content sends text/plain, so the browser shows the bare word instead of a rendered page.
        return Content("POST");
    }

    // Error
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
}
