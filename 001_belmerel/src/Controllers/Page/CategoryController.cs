/*
 * Manages FAQ categories for signed-in users: a GET lists every category with its item count, and
 * a POST saves the whole list in one go. The posted list is treated as the complete set, so
 * categories missing from it are deleted, rows with ID 0 are inserted and the rest are updated.
 * All of this runs inside one database transaction, so either every change is committed or none
 * is. On a validation or lookup failure the same FAQ view is shown again with the posted data.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using belmerel.Models;
using belmerel.Models.Page.Faq;
using belmerel.Models.Views;

using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Authorization;

namespace belmerel.Controllers.Page
{
    [Authorize]
    [Route("Page")]
    public class CategoryController: Controller
    {
        private readonly ILogger<CategoryController> _logger;
        private readonly DefaultDbContext _db;

        /// <summary>
        /// Shared by Index and by the error path of Save, so both render the same view.
        /// </summary>
        private readonly string _ViewPath = "~/Views/Page/Faq/Index.cshtml";

        public CategoryController(ILogger<CategoryController> logger, DefaultDbContext db)
        {
            _logger = logger;
            _db = db;
        }

        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // Uses the current Activity id when there is one and otherwise the request's trace
            // identifier.
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        /// <summary>
        /// FAQ 분류 관리
        /// </summary>
        /// <returns></returns>
        [HttpGet("Faq")]
        public IActionResult Index()
        {
            var faqCategoryViewModel = new FaqCategoryViewModel
            {
                FaqCategories = _db.FaqCategory.Include(c => c.FaqItem).OrderByDescending(c => c.Order).ToList()
            };

            // FAQ 항목 수 데이터를 ViewBag으로 전달
            ViewBag.ItemCounts = faqCategoryViewModel.FaqCategories.ToDictionary(
                category => category.ID,
                category => category.FaqItem.Count
            );

            // ItemCounts maps each category ID to its number of FAQ items, for example {5: 3} when
            // category 5 has three items.
            return View(_ViewPath, faqCategoryViewModel);
        }

        /// <summary>
        /// FAQ 분류 저장
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public async Task<IActionResult> Save(FaqCategoryViewModel request)
        {
            // The transaction is opened before the checks so that every exit, including validation
            // failures, goes through rollback and dispose.
            var transaction = await _db.Database.BeginTransactionAsync();

            try
            {
                if (request.FaqCategories == null || !request.FaqCategories.Any())
                {
                    throw new Exception("저장할 데이터가 없습니다.");
                }

                if (!ModelState.IsValid)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }

                // 요청된 데이터의 ID 목록
                var requestIds = request.FaqCategories.Select(x => x.ID).ToList();

                // 기존 DB에 저장된 ID 목록
                var existingIds = await _db.FaqCategory.Select(c => c.ID).ToListAsync();

                // 삭제할 ID 목록 (DB에 있는데 요청에 없는 ID)
                var idsToDelete = existingIds.Except(requestIds).ToList();
                // Example: if the database holds IDs {1,2,3} and the request sends {2,3,0},
                // category 1 is removed and the row with ID 0 is added.
                if (idsToDelete.Any())
                {
                    var categoriesToDelete = await _db.FaqCategory
                        .Where(c => idsToDelete.Contains(c.ID))
                        .ToListAsync();

                    _db.FaqCategory.RemoveRange(categoriesToDelete);
                }

                foreach (var row in request.FaqCategories)
                {
                    // A Code must be unique among all other categories, so the row's own ID is
                    // excluded from the check.
                    if(await _db.FaqCategory.AnyAsync(c => c.Code == row.Code && c.ID != row.ID))
                    {
                        throw new Exception("이미 존재하는 Code 주소입니다: " + row.Code);
                    }

                    // ID 0 marks a new row, which gets a creation time and no update time.
                    if (row.ID == 0)
                    {
                        row.UpdatedAt = null;
                        row.CreatedAt = DateTime.Now;

                        await _db.FaqCategory.AddAsync(row);
                    }
                    else
                    {
                        // Only Code, Subject, Order and IsActive are copied onto the tracked
                        // entity, so CreatedAt keeps its stored value.
                        var existing = await _db.FaqCategory.FirstOrDefaultAsync(c => c.ID == row.ID);
                        if (existing == null)
                        {
                            throw new Exception($"ID {row.ID}에 해당하는 데이터가 없습니다.");
                        }

                        // FAQ 분류 업데이트
                        existing.Code = row.Code;
                        existing.Subject = row.Subject;
                        existing.Order = row.Order;
                        existing.IsActive = row.IsActive;
                        existing.UpdatedAt = DateTime.Now;

                        _db.FaqCategory.Update(existing);
                    }
                }

                int affectedRows = await _db.SaveChangesAsync();
                // A save that writes no rows is treated as a failure, which rolls back the
                // transaction.
                if (affectedRows <= 0)
                {
                    throw new Exception("FAQ 저장 중 오류가 발생했습니다.");
                }

                await transaction.CommitAsync();

                string successMessage = "FAQ 분류가 정상적으로 저장되었습니다.";
                TempData["SuccessMessage"] = successMessage;
                _logger.LogInformation(successMessage);

                // Redirecting makes Index reload the list from the database and show the TempData
                // message.
                return RedirectToAction("Index");
            }
            catch (DbUpdateException ex)
            {
                await transaction.RollbackAsync();
                _logger.LogError(ex, ex.InnerException?.Message ?? ex.Message);
                // Database errors are rethrown instead of being shown in the view, so they go to
                // the app's exception handling.
                throw new Exception("데이터 저장 중 오류 발생: " + (ex.InnerException?.Message ?? ex.Message));
            }
            catch (Exception e)
            {
                await transaction.RollbackAsync();

                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;

                // Returns the posted model so the user's edits stay on screen, but
                // ViewBag.ItemCounts is not set on this path.
                return View(_ViewPath, request);
            }
            finally
            {
                // The disposal runs after commit, rollback or the rethrow.
                transaction?.Dispose();
            }
        }
    }
}
