/*
 * Holds the document screens under Page for any signed-in user. Index lists documents and Write
 * shows an empty form. Create and Update post a Document and redirect to its edit page. Delete
 * posts by id and returns to the list.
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

[Authorize]
[Route("Page")]
public class DocumentController : Controller
{

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    => View(new ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });

    // GET: Documents
    [HttpGet("Document")]
    public IActionResult Index()
    {
        return View();
    }

    // Write form
    [HttpGet("Document/Write")]
    public IActionResult Write()
    {
        // Passing a new Document gives the form default field values instead of a null model.
        return View(new Document());
    }

    // Create
    [HttpPost("Document/Create")]
    public async Task<IActionResult> Create(Document request)
    {
        // The redirect uses the Id posted with the form, so the browser opens Document/Edit/{that
        // Id}.
        return RedirectToAction("Edit", new { id = request.Id });
    }

    // Edit form
    [HttpGet("Document/Edit/{id}")]
    public async Task<IActionResult> Edit(int id)
    {
        return View();
    }

    // Update
    [HttpPost("Document/Update")]
    public async Task<IActionResult> Update(Document request)
    {
        // Edit is built from request.Id again, so the posted form must carry the Id field for the
        // redirect to reach the same document.
        return RedirectToAction("Edit", new { id = request.Id });
    }

    // Delete
    [HttpPost("Document/Delete/{id}")]
    [ValidateAntiForgeryToken]
    public async Task<IActionResult> Delete(int id)
    {
        // Only Delete carries ValidateAntiForgeryToken, so a POST without the page's antiforgery
        // token is rejected before reaching here. After the request, the browser is sent back to
        // the Document list.
        return RedirectToAction("Index");
    }
}
