/*
 * Serves the FAQ category page at Page/Faq to any signed-in user. A POST Save takes a
 * FaqCategoryViewModel and renders its default view.
 */
using System.Diagnostics;

using System;
using System;
using System.Diagnostics;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Identity;

using belmerel.Data;
using belmerel.Models;
using belmerel.Helper;
using belmerel.Models.Page;
using belmerel.Models.Views;

namespace belmerel.Controllers.Page;

/// <summary>
/// Plain [Authorize] admits any authenticated user, unlike the Admin policy on the Director
/// controllers.
/// </summary>
[Authorize]
[Route("Page")]
public class CategoryController : Controller
{
    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });

    [HttpGet("Faq")]
    public IActionResult Index()
    {
        return View();
    }

    /// <summary>
    /// This POST has no template, so it is matched at the Page prefix itself.
    /// </summary>
    [HttpPost]
    public async Task<IActionResult> Save(FaqCategoryViewModel request)
    {
        return View();
    }
}
