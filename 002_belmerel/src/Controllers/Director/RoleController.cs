/*
 * Holds the admin-only role screens under Director. Index is served at Role, and a POST to Role
 * takes a new role name. ManagePermissions has a GET form picked by roleID and a POST that
 * receives a PermissionsFormViewModel. Every action renders its default view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;

using belmerel.Models;
using belmerel.Models.View;
using belmerel.Constants;
using belmerel.Data;
using belmerel.Helper;
using belmerel.Models.Views;

namespace belmerel.Controllers.Director;

/// <summary>
/// Every action needs a user the Admin policy lets in, under the Director prefix.
/// </summary>
[Authorize(Policy = "Admin")]
[Route("Director")]
public class RoleController : Controller
{
    /// <summary>
    /// Error responses are marked no-store, so a cached copy never shows an earlier request's ID.
    /// When no Activity is running, the ID falls back to the trace identifier.
    /// </summary>
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });

    [HttpGet("Role")]
    public async Task<IActionResult> Index()
    {
        return View();
    }

    /// <summary>
    /// The form field role_name binds to name, so the view's input must use exactly that field
    /// name.
    /// </summary>
    [HttpPost("Role")]
    public async Task<IActionResult> Add([FromForm(Name = "role_name")] string name)
    {
        return View();
    }

    // 권한 서식
    [HttpGet("ManagePermissions")]
    public async Task<IActionResult> ManagePermissions(string roleID)
    {
        return View();
    }

    /// <summary>
    /// This overload shares its path with the GET overload, and routing chooses between the two by
    /// HTTP verb alone.
    /// </summary>
    [HttpPost("ManagePermissions")]
    public async Task<IActionResult> ManagePermissions(PermissionsFormViewModel request)
    {

        return View();
    }    
}
