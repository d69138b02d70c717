/*
 * Serves the Director attach screen to users the Admin policy admits. A GET shows the page, a POST
 * takes an AttachViewModel, and both render the action's default view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;
using belmerel.Helper;
using belmerel.Data;
using belmerel.Models;
using belmerel.Models.Views;
using System.Data.Common;
using System.Reflection.Metadata.Ecma335;
using System.Data.Common;

namespace belmerel.Controllers.Director;

[Authorize(Policy = "Admin")]
[Route("Director")]
public class AttachController : Controller
{
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });

    /// <summary>
    /// The path is Director/Attach, and userID is bound from the query string.
    /// </summary>
    [HttpGet("Attach")]
    public async Task<IActionResult> Index(string userID)
    {
        
        return View();
    }

    /// <summary>
    /// This POST has no template of its own, so it is matched at the controller prefix Director.
    /// </summary>
    [HttpPost]
    public async Task<IActionResult> Save(AttachViewModel request)
    {
        
        return View();
    }
}
