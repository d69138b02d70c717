using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Models;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using belmerel.Models.Page.Faq;
using System.Collections.Generic;
using System.Linq;

namespace belmerel.Controllers.Page.Faq;

[Authorize]
[Route("Page")]
public class CategoryController : Controller
{
    private readonly ILogger<CategoryController> _logger;
    private readonly DefaultDbContext _db;
    private readonly string _ViewPath = "~/Views/Page/Faq/Category/Index.cshtml";

    public CategoryController(ILogger<CategoryController> logger, DefaultDbContext db)
    {
        _logger = logger;
        _db = db;
    }

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        return View(new belmerel.Models.ErrorViewModel { RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier });
    }

    [HttpGet("Faq")]
    public IActionResult Index()
    {
        ViewBag.FaqCategories = _db.FaqCategory.Include(c => c.FaqItem).OrderBy(c => c.Order).ToList();
        return View(_ViewPath);
    }
    
    [HttpPost("Faq")]
    public async Task<IActionResult> Save([FromForm] List<FaqCategory> request)
    {
        // Deletes, inserts and updates share one transaction, and any exception below rolls all of
        // them back.
        using var transaction = await _db.Database.BeginTransactionAsync();

        try
        {
            // 폼에서 넘어온 데이터가 없으면 전체 삭제
            if (request == null || !request.Any())
            {
                // An empty list removes every category that has no questions, as the partial
                // deletion further down does.
                var allCategories = await _db.FaqCategory.Where(c => !c.FaqItem.Any()).ToListAsync();
                if (allCategories.Any())
                {
                    _db.FaqCategory.RemoveRange(allCategories);
                    await _db.SaveChangesAsync();
                }

                // This path returns without setting a success message.
                await transaction.CommitAsync();
                return RedirectToAction("Index");
            }

            // ModelState 검증
            if (!ModelState.IsValid)
            {
                // Validation runs only after the empty check, so an empty submission is never
                // validated.
                throw new Exception("유효성 검사에 실패하였습니다.");
            }

            // 폼에서 넘어온 ID 집합
            var incomingIds = request.Select(x => x.ID).ToList();

            // DB에 있는 ID를 모두 가져오기
            var existIds = await _db.FaqCategory.Select(c => c.ID).ToListAsync();

            // 비교: DB에는 있는데 request에는 없는 것 -> 삭제 대상
            var idsToDelete = existIds.Except(incomingIds).ToList();

            // Omitted categories that still have questions are kept, and no error is reported for
            // them.
            if (idsToDelete.Any())
            {
                // FaqItem 이 없는 분류만 FaqCategory 테이블에서 삭제
                var categoriesToDelete = await _db.FaqCategory
                    .Where(c => idsToDelete.Contains(c.ID) && !c.FaqItem.Any())
                    .ToListAsync();
                _db.FaqCategory.RemoveRange(categoriesToDelete);
                await _db.SaveChangesAsync();
            }

            // 폼에서 넘어온 데이터 " Upsert " 작업(기존에 있으면 Update, 없으면 Insert)
            foreach (var row in request)
            {
                // Code 중복 검사
                var isExistUrl = await _db.FaqCategory.AnyAsync(c => c.Code == row.Code && c.ID != row.ID);
                // This compares only against stored rows other than this ID, after the removed
                // rows are deleted. A new row (ID 0) matches any stored row with the same Code.
                if (isExistUrl)
                {
                    throw new Exception($"이미 존재하는 분류 주소입니다: {row.Code}");
                }

                // ID 0 marks a row that is not yet stored.
                if (row.ID == 0)
                {
                    // Insert
                    row.UpdatedAt = null; // 혹시 모를 초기화
                    row.CreatedAt = DateTime.Now;
                    await _db.FaqCategory.AddAsync(row);
                }
                else
                {
                    // Update
                    // 실제 DB에서 가져와서 필드 설정
                    var existEntity = await _db.FaqCategory.FirstOrDefaultAsync(c => c.ID == row.ID);
                    if (existEntity == null)
                    {
                        // A submitted ID missing from the database fails the whole save.
                        throw new Exception($"ID {row.ID}에 해당하는 데이터가 없습니다.");
                    }

                    // 값을 하나씩 매핑 (필요에 따라 수정할 필드만)
                    existEntity.Code = row.Code;
                    existEntity.Subject = row.Subject;
                    existEntity.Order = row.Order;
                    existEntity.IsActive = row.IsActive;
                    existEntity.UpdatedAt = DateTime.Now;

                    // Update marks every property as modified, so a submitted existing row always
                    // yields an update.
                    _db.FaqCategory.Update(existEntity);
                }
            }

            // 데이터베이스에 저장하기
            var result = await _db.SaveChangesAsync();
            
            // Zero affected rows counts as a failure and rolls back.
            if (result <= 0)
            {
                throw new Exception("FAQ 저장 중 오류가 발생했습니다.");
            }

            await transaction.CommitAsync();
            
            string successMessage = "FAQ 분류가 정상적으로 저장되었습니다.";
            TempData["SuccessMessage"] = successMessage;
            _logger.LogInformation(successMessage);
            return RedirectToAction("Index");
        }
        catch (Exception e)
        {
            await transaction.RollbackAsync();
            _logger.LogError(e, e.Message);
            TempData["ErrorMessages"] = e.Message;
            return View(_ViewPath, request);
        }
    }
}
