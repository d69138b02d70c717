using belmerel.Models;
using belmerel.Models.Page.Banner;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics;

namespace belmerel.Controllers.Page;

[Authorize]
[Route("Page")]
public class PositionController : Controller
{
    private readonly ILogger<PositionController> _logger;
    private readonly DefaultDbContext _db;
    private readonly string _ViewPath = "~/Views/Page/Banner/Position/Index.cshtml";

    public PositionController(ILogger<PositionController> logger, DefaultDbContext db)
    {
        _logger = logger;
        _db = db;
    }

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
    }

    [HttpGet("Banner")]
    public IActionResult Index()
    {
        ViewBag.BannerPositions = _db.BannerPosition.Include(c => c.BannerItem).ToList();
        return View(_ViewPath);
    }

    [HttpPost("Banner")]
    public async Task<IActionResult> Save([FromForm] List<BannerPosition> request)
    {
        using (var transaction = await _db.Database.BeginTransactionAsync())
        {
            try
            {
                // 빈 배열 처리: 기존 데이터 삭제
                if (request == null || !request.Any())
                {
                    // 기존 데이터 삭제
                    var existingRows = await _db.BannerPosition.Where(c => !c.BannerItem.Any()).ToListAsync();
                    // A null or empty list removes every stored slot that holds no banners, as the
                    // check used below does, and this branch skips model validation.
                    if (existingRows.Any())
                    {
                        _db.BannerPosition.RemoveRange(existingRows);
                        await _db.SaveChangesAsync();
                    }

                    // 커밋 및 리다이렉트
                    await transaction.CommitAsync();
                    return RedirectToAction(nameof(Index));
                }

                if (!ModelState.IsValid) { throw new Exception("유효성 검사에 실패하였습니다."); }

                // 요청받은 데이터의 ID 목록
                var requestIds = request.Select(x => x.ID).ToList();

                // DB에서 데이터 ID 조회
                var existingIds = await _db.BannerPosition.Select(c => c.ID).ToListAsync();

                // 삭제해야 할 데이터 식별 (DB에는 있지만 요청에는 없는 항목)
                var idsToDelete = existingIds.Except(requestIds).ToList();

                if (idsToDelete.Any())
                {
                    // 관련 배너가 없는 항목만 삭제
                    var deletableIds = await _db.BannerPosition
                        .Where(c => idsToDelete.Contains(c.ID) && !c.BannerItem.Any())
                        .ToListAsync();

                    // Slots that still hold banners are left in place without an error, so a save
                    // can keep a slot the user removed from the list.
                    _db.BannerPosition.RemoveRange(deletableIds);
                    await _db.SaveChangesAsync();
                }

                // 각 항목 처리 (삽입 또는 업데이트)
                foreach (var row in request)
                {
                    // 코드 중복 확인 (추가 시) 또는 다른 항목과의 중복 확인 (수정 시)
                    var codeExists = await _db.BannerPosition
                        .AnyAsync(c => c.Code == row.Code && c.ID != row.ID);

                    // This checks only rows already stored, excluding the row's own ID and the
                    // rows deleted above. Rows added earlier in this loop are not yet saved, so
                    // they are not compared.
                    if (codeExists)
                    {
                        throw new Exception($"이미 존재하는 배너 위치입니다: {row.Code}");
                    }

                    // An ID of 0 marks a new slot. Any other ID must match a stored row.
                    if (row.ID == 0)
                    {
                        // 새 항목 추가
                        row.UpdatedAt = null;
                        row.CreatedAt = DateTime.Now;
                        await _db.BannerPosition.AddAsync(row);

                    }
                    else
                    {
                        // 기존 항목 업데이트
                        var existingRow = await _db.BannerPosition
                            .FirstOrDefaultAsync(c => c.ID == row.ID);

                        // If the ID is not found, for example because the row was deleted
                        // meanwhile, the whole save is rolled back.
                        if (existingRow == null)
                        {
                            throw new Exception($"ID {row.ID}에 해당하는 데이터가 없습니다.");
                        }

                        // 필드 업데이트
                        existingRow.Code = row.Code;
                        existingRow.Subject = row.Subject;
                        existingRow.IsActive = row.IsActive;
                        // Timestamps use server local time, not UTC.
                        existingRow.UpdatedAt = DateTime.Now;

                        _db.BannerPosition.Update(existingRow);
                    }
                }

                // 변경사항 저장
                var result = await _db.SaveChangesAsync();

                // A save that writes no row is treated as a failure and rolled back.
                if (result <= 0) { throw new Exception("배너 위치 저장 중 오류가 발생했습니다."); }

                // 커밋
                await transaction.CommitAsync();

                string message = "배너 위치가 정상적으로 저장되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
                return RedirectToAction(nameof(Index));
            }
            catch (Exception e)
            {
                // 트랜잭션 롤백
                await transaction.RollbackAsync();

                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // The list is reloaded because the view reads it from ViewBag, while the posted
                // list is passed back as the model.
                ViewBag.BannerPositions = _db.BannerPosition.Include(c => c.BannerItem).ToList();

                return View(_ViewPath, request);
            }
        }
    }
}
