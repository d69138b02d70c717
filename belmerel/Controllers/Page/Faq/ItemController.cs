/*
 * Serves the signed-in admin screens for FAQ entries: a list that can be narrowed to one category,
 * write and edit forms, and posts that create, update and delete FaqItem rows. Each post checks
 * its input, saves through DefaultDbContext, leaves a success or error text in TempData and then
 * redirects. On failure, Create and Update render the form again through Write or Edit, which
 * reload the category lists those views need. Before every action, OnActionExecuting copies the
 * query string into ViewBag.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.AspNetCore.Authorization;
using belmerel.Models;
using belmerel.Models.Page.Faq;

namespace belmerel.Controllers.Page.Faq
{
    [Authorize]
    [Route("Page/Faq")]
    public class ItemController : Controller
    {
        // readonly
        private readonly ILogger<ItemController> _logger;
        private readonly DefaultDbContext _db;
        // private variables
        private Dictionary<string, string> _queryString;

        // page variables
        private readonly string _IndexViewPath = "~/Views/Page/Faq/Item/Index.cshtml";
        private readonly string _WriteViewPath = "~/Views/Page/Faq/Item/Write.cshtml";
        private readonly string _EditViewPath = "~/Views/Page/Faq/Item/Edit.cshtml";

        public ItemController(ILogger<ItemController> logger, DefaultDbContext db)
        {
            _logger = logger;
            _db = db;
        }

        /// <summary>
        /// Sends headers that forbid caching the error page; RequestId is the current Activity's
        /// id, or the request's trace identifier when there is no Activity.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        /// <summary>
        /// Gives the views one string per query key, with repeated values comma-joined, before any
        /// action runs.
        /// </summary>
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            ViewBag.QueryString = QueryHelpers.ParseQuery(HttpContext.Request.QueryString.Value).ToDictionary(k => k.Key, v => string.Join(",", v.Value));
            base.OnActionExecuting(context);
        }

        /// <summary>
        /// categoryID is optional in the route, so /Page/Faq/Item lists every entry and
        /// /Page/Faq/Item/3 only those of category 3.
        /// </summary>
        [HttpGet("Item/{categoryID?}")]
        public IActionResult Index(int? categoryID, [FromQuery] int page = 1)
        {
            ViewBag.CategoryID = categoryID;

            // Only active categories are offered, in their Order, with their entries loaded.
            ViewBag.FaqCategories = _db.FaqCategory
                .Include(c => c.FaqItem)
                .Where(c => c.IsActive == true)
                .OrderBy(c => c.Order)
                .ToList();

            var q = _db.FaqItem
                .Include(c => c.FaqCategory)
                .OrderBy(c => c.Order)
                .AsQueryable();

            if (categoryID.HasValue)
            {
                q = q.Where(c => c.CategoryID == categoryID);
            }

            ViewBag.FaqItems = q.ToList();
            // Total is a second query over the same filter, so with a categoryID it counts only
            // that category's entries.
            ViewBag.Total = q.Count();
            // Twenty entries a page; page comes from the query string and defaults to 1.
            ViewBag.Pagination = new Pagination(ViewBag.Total, page, 20, null);
            return View(_IndexViewPath);
        }

        /// <summary>
        /// The literal Write segment outranks the {categoryID?} parameter in routing, so
        /// /Page/Faq/Item/Write reaches this action and not Index.
        /// </summary>
        [HttpGet("Item/Write")]
        public IActionResult Write()
        {
            ViewBag.FaqCategory = _db.FaqCategory.Where(c => c.IsActive == true).OrderBy(c => c.Order).ToList();

            return View(_WriteViewPath);
        }

        [HttpPost("Item/Create")]
        public async Task<IActionResult> Create(FaqItem request)
        {
            try
            {
                if (ModelState.IsValid == false)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }

                // The ID <= 0 test short-circuits, so the database is queried only for positive
                // IDs; any existing category passes, active or not.
                if (request.CategoryID <= 0 || _db.FaqCategory.Any(c => c.ID == request.CategoryID) == false)
                {
                    throw new Exception("유효한 분류를 선택하세요.");
                }

                // A new entry has never been updated, so UpdatedAt starts null; CreatedAt uses
                // server local time.
                request.UpdatedAt = null;
                request.CreatedAt = DateTime.Now;
                _db.FaqItem.Add(request);
                int affectedRows = await _db.SaveChangesAsync();
                if (affectedRows <= 0)
                {
                    throw new Exception("FAQ 등록 중 오류가 발생했습니다.");
                }

                string message = "FAQ가 정상적으로 등록되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
                // Redirecting after a successful post keeps a browser refresh from sending the
                // entry again.
                return Redirect("/Page/Faq/Item");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Renders the form on this same response with the categories reloaded, so the
                // TempData error shows now.
                return Write();
            }
        }

        [HttpGet("Item/{id}/Edit")]
        public async Task<IActionResult> Edit(int id)
        {
            try
            {
                // Non-positive ids are turned away before any query.
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 접근입니다.");
                }

                var faqItem = await _db.FaqItem.FirstOrDefaultAsync(c => c.ID == id);
                if (faqItem == null)
                {
                    throw new Exception("FAQ 정보를 찾을 수 없습니다.");
                }

                // The entry's own CategoryID is the selected value, so the dropdown opens on its
                // current category; options use ID as value and Subject as text.
                ViewBag.FaqCategory = new SelectList(_db.FaqCategory
                    .Where(c => c.IsActive == true)
                    .OrderBy(c => c.Order)
                    .ToList(), "ID", "Subject", faqItem.CategoryID);

                return View(_EditViewPath, faqItem);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Any failure, including an unknown id, lands on the list with the message in
                // TempData.
                return Redirect("/Page/Faq/Item");
            }
        }

        [HttpPost("Item/Update")]
        public async Task<IActionResult> Update(FaqItem request)
        {
            try
            {
                if (ModelState.IsValid == false)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }

                if (request.CategoryID <= 0 || _db.FaqCategory.Any(c => c.ID == request.CategoryID) == false)
                {
                    throw new Exception("유효한 분류를 선택하세요.");
                }

                // Loads the stored row; the posted object is never saved itself.
                var responseItem = await _db.FaqItem.FirstOrDefaultAsync(c => c.ID == request.ID);
                if (responseItem == null)
                {
                    throw new Exception("FAQ 정보를 찾을 수 없습니다.");
                }

                // Only these fields are copied onto the loaded row, so CreatedAt and any field not
                // listed keep their stored values.
                responseItem.CategoryID = request.CategoryID;
                responseItem.Question = request.Question;
                responseItem.Answer = request.Answer;
                responseItem.Order = request.Order;
                responseItem.IsActive = request.IsActive;
                responseItem.UpdatedAt = DateTime.Now;

                _db.FaqItem.Update(responseItem);
                int affectedRows = await _db.SaveChangesAsync();
                if (affectedRows <= 0)
                {
                    throw new Exception("FAQ 수정 중 오류가 발생했습니다.");
                }

                string message = "FAQ가 정상적으로 수정되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
                return Redirect($"/Page/Faq/Item/{request.ID}/Edit");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Shows the edit form from the stored row, so the posted values that failed are
                // not shown back; an unknown request.ID makes Edit redirect to the list.
                return await Edit(request.ID);
            }
        }

        /// <summary>
        /// The post must carry a valid antiforgery token.
        /// </summary>
        [HttpPost("Item/{id}/Delete")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 접근입니다.");
                }

                // FindAsync gives null for an unknown key, which the check below turns into a
                // message.
                var faqItem = await _db.FaqItem.FindAsync(id);
                if (faqItem == null)
                {
                    throw new Exception("FAQ 정보를 찾을 수 없습니다.");
                }

                _db.FaqItem.Remove(faqItem);
                int affectedRows = await _db.SaveChangesAsync();
                if (affectedRows <= 0)
                {
                    throw new Exception("FAQ 삭제 중 오류가 발생했습니다.");
                }

                string message = "FAQ가 정상적으로 삭제되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;

            }
            // Redirects to the list whether the delete succeeded or not; TempData tells which.
            return Redirect("/Page/Faq/Item");
        }

        [HttpPost("Item/Delete")]
        public async Task<IActionResult> Delete([FromForm] int[] ids)
        {
            try
            {
                // A post with no ids at all reaches here as null or empty and only sets the error
                // message.
                if (ids == null || ids.Length == 0)
                {
                    throw new Exception("유효하지 않은 접근입니다.");
                }

                // Each id is removed and saved on its own, so an error stops the loop after the
                // earlier ids are already gone: with ids 3, 99 and 5 and no entry 99, entry 3 is
                // deleted, the error is shown and 5 remains.
                foreach (var id in ids)
                {
                    var faqItem = await _db.FaqItem.FindAsync(id);
                    if (faqItem == null)
                    {
                        throw new Exception("FAQ 정보를 찾을 수 없습니다.");
                    }

                    _db.FaqItem.Remove(faqItem);
                    int affectedRows = await _db.SaveChangesAsync();
                    if (affectedRows <= 0)
                    {
                        throw new Exception($"{id}번호의 FAQ 삭제 중 오류가 발생했습니다.");
                    }
                }

                string message = "FAQ가 정상적으로 삭제되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
            }
            return Redirect("/Page/Faq/Item");
        }

    }
}
