/*
 * Holds the admin-only user screens under Director: a list at User, an edit form at User/{userID},
 * and a POST to User that sends the browser back to that edit form.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;

using belmerel.Models;
using belmerel.Models.View;
using belmerel.Models.Views;
using belmerel.Constants;
using belmerel.Data;
using belmerel.Helper;

namespace belmerel.Controllers.Director;

[Authorize(Policy = "Admin")]
[Route("Director")]
public class UserController : Controller
{
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });

    [HttpGet("User")]
    public async Task<IActionResult> Index()
    {
        return View();
    }

    /// <summary>
    /// userID comes from the path segment, so Director/User/abc gives "abc".
    /// </summary>
    [HttpGet("User/{userID}")]
    public async Task<IActionResult> Edit(string userID)
    {
        
        return View();      
    }

    [HttpPost("User")]
    public async Task<IActionResult> Update(UserViewModel request)
    {
        // Redirecting after the POST means a browser refresh repeats the GET to Edit, not the
        // update.
        return RedirectToAction("Edit", new { userID = request.UserID });
    }
}
