/*
 * Handles admin screens for banner items, and all of them require authorization. Listing, form
 * display, create, update and delete run through DefaultDbContext, and image files go through
 * FileUploadService. Before every action, OnActionExecuting copies the request's query string into
 * ViewBag.QueryString. Create and Update check the input, store any image and save. On failure
 * they put the exception message into TempData["ErrorMessages"] and redisplay the form by calling
 * Write() or Edit(). Both delete actions redirect to the list whether they succeed or fail, with
 * the outcome left in TempData.
 */
using System.Diagnostics;
using belmerel.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using belmerel.Models.Page.Banner;
using belmerel.Services;
using Microsoft.AspNetCore.WebUtilities;
using QueryCollection = Microsoft.AspNetCore.Http.QueryCollection;

namespace belmerel.Controllers.Page.Banner;

/// <summary>
/// The class route is a prefix for each action template, so "Item/{id}/Edit" answers at
/// "/Page/Banner/Item/5/Edit", which is the path Update redirects to.
/// </summary>
[Authorize]
[Route("Page/Banner")]
public class ItemController : Controller
{
	private readonly ILogger<ItemController> _logger;
	private readonly DefaultDbContext _db;
	private readonly FileUploadService _fileUploadService;

	private readonly string _IndexViewPath = "~/Views/Page/Banner/Item/Index.cshtml";
	private readonly string _WriteViewPath = "~/Views/Page/Banner/Item/Write.cshtml";
	private readonly string _EditViewPath = "~/Views/Page/Banner/Item/Edit.cshtml";

	private Dictionary<string, string> _queryString = null;

	public ItemController(
		ILogger<ItemController> logger
		, DefaultDbContext db
		, FileUploadService fileUploadService
	)
	{
		_logger = logger;
		_db = db;
		_fileUploadService = fileUploadService;
	}

	// 오류 처리
	[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
	public IActionResult Error()
	{
		// Uses the current Activity id when one exists, and otherwise the request's trace
		// identifier.
		return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
	}

	// 액션 메서드 일괄 처리
	public override void OnActionExecuting(ActionExecutingContext context)
	{
		// ParseQuery can return several values per key, and these are joined with commas, so
		// "?tag=a&tag=b" becomes "tag" → "a,b".
		ViewBag.QueryString = QueryHelpers.ParseQuery(HttpContext.Request.QueryString.Value).ToDictionary(k => k.Key, v => string.Join(",", v.Value));

		base.OnActionExecuting(context);
	}


	/// <summary>
	/// 배너 아이템 리스트
	/// </summary>
	/// <param name="positionID"></param>
	/// <param name="page"></param>
	/// <returns></returns>
	[HttpGet("Item/{positionID?}")]
	public IActionResult Index(int? positionID, [FromQuery] int page = 1)
	{
		ViewBag.positionID = positionID;

		// Only active positions are loaded, with their items included, for the position filter on
		// the list.
		ViewBag.BannerPositions = _db.BannerPosition.Include(c => c.BannerItem).Where(c => c.IsActive).ToList();

		var query = _db.BannerItem
			.Include(i => i.BannerPosition)
			.OrderBy(i => i.Order)
			.AsQueryable();

		// When the optional route segment is absent, items from every position are listed.
		if (positionID.HasValue)
		{
			query = query.Where(c => c.PositionID == positionID);
		}

		// The list holds every matching item in Order order; page and the size of 20 only feed the
		// Pagination object.
		ViewBag.BannerItems = query.ToList();

		// 페이징
		int pageSize = 20;

		// Count runs as a separate query with the same position filter.
		ViewBag.Total = query.Count();
		ViewBag.Pagination = new Pagination(ViewBag.Total, page, pageSize, null);

		return View(_IndexViewPath);
	}

	/// <summary>
	/// 배너 아이템 입력 화면
	/// </summary>
	/// <returns></returns>
	[HttpGet("Item/Write")]
	public IActionResult Write()
	{
		// Create's catch also calls this, so the positions are refilled, but no model is passed
		// and the posted values are not handed back to the view.
		ViewBag.BannerPositions = _db.BannerPosition.Where(c => c.IsActive).ToList();

		return View(_WriteViewPath);
	}

	/// <summary>
	/// 배너 아이템 생성
	/// </summary>
	/// <param name="request"></param>
	/// <returns></returns>
	[HttpPost("Item/Create")]
	public async Task<IActionResult> Create(BannerItem request, IFormFile Image)
	{
		try
		{
			// 유효성 검사 실패 시 예외 발생
			if (!ModelState.IsValid)
			{
				throw new Exception("유효성 검사에 실패하였습니다.");
			}

			// Existence is checked without IsActive, so an inactive position is accepted.
			if (request.PositionID <= 0 || !_db.BannerPosition.Any(c => c.ID == request.PositionID))
			{
				throw new Exception("유효한 위치를 선택하세요.");
			}

			// Only an end strictly before the start fails, so StartAt equal to EndAt passes.
			if (request.EndAt < request.StartAt)
			{
				throw new Exception("사용 기간을 확인해주세요.");
			}

			// The upload runs before the row is saved, and its returned value is stored in Image.
			request.Image = await _fileUploadService.UploadImageAsync(Image, UploadFolder.Banner);

			// Timestamps are set on the server, so posted values for them are overwritten.
			request.UpdatedAt = null;
			request.CreatedAt = DateTime.Now;

			_db.BannerItem.Add(request);
			int affectedRows = await _db.SaveChangesAsync();

			// SaveChangesAsync returns the number of rows written, and zero means nothing was
			// inserted.
			if (affectedRows <= 0)
			{
				throw new Exception("배너 등록 중 오류가 발생했습니다.");
			}

			string message = "배너가 정상적으로 등록되었습니다.";

			TempData["SuccessMessage"] = message;
			_logger.LogInformation(message);

			// A redirect means a browser refresh reloads the list rather than posting the form
			// again.
			return Redirect($"/Page/Banner/Item");
		}
		catch (ArgumentException e)
		{
			// ArgumentException is handled the same way as the general catch below.
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;
			return Write();
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;
			return Write();
		}
	}

	/// <summary>
	/// 배너 아이템 수정 화면
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	[HttpGet("Item/{id}/Edit")]
	public async Task<IActionResult> Edit(int id)
	{
		try
		{
			if (id <= 0)
			{
				throw new Exception("유효하지 않은 접근입니다.");
			}

			// A missing id gives null, which the check below turns into the message that the catch
			// shows on the list.
			BannerItem bannerItem = await _db.BannerItem.FirstOrDefaultAsync(c => c.ID == id);

			// null 체크
			if (bannerItem == null)
			{
				throw new Exception("배너 정보를 찾을 수 없습니다.");
			}

			// Unlike Write, a SelectList is built here with ID as value and Subject as text,
			// preselecting the item's current position.
			ViewBag.BannerPositions = new SelectList(
				_db.BannerPosition.Where(c => c.IsActive).ToList(),
				"ID", "Subject",
				bannerItem.PositionID
			);

			return View(_EditViewPath, bannerItem);
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;

			return Redirect($"/Page/Banner/Item"); // [주의] URI 변수 사용 시 id에 와일드카드(*) 지정 필요
		}
	}

	/// <summary>
	/// 배너 아이템 수정
	/// </summary>
	/// <param name="request"></param>
	/// <param name="Image"></param>
	/// <param name="IsImageRemove"></param>
	/// <returns></returns>
	[HttpPost("Item/Update")]
	public async Task<IActionResult> Update(BannerItem request, IFormFile Image, [FromForm] bool IsImageRemove = false)
	{
		try
		{
			// 유효성 검사 실패 시 예외 발생
			if (!ModelState.IsValid)
			{
				throw new Exception("유효성 검사에 실패하였습니다.");
			}

			if (request.PositionID <= 0 || !_db.BannerPosition.Any(c => c.ID == request.PositionID))
			{
				throw new Exception("유효한 분류를 선택하세요.");
			}

			if (request.EndAt < request.StartAt)
			{
				throw new Exception("사용 기간을 확인해주세요.");
			}

			// A request.ID that matches no row gives null; the check below throws, and the catch
			// calls Edit, which then redirects to the list.
			BannerItem bannerItem = await _db.BannerItem.FirstOrDefaultAsync(c => c.ID == request.ID);

			// null 체크
			if (bannerItem == null)
			{
				throw new Exception("배너 정보를 찾을 수 없습니다.");
			}

			// Removal takes precedence, so if both a removal flag and a new file are posted, the
			// image is cleared and the file is ignored.
			if (IsImageRemove)
			{
				_fileUploadService.RemoveFile(bannerItem.Image);
				bannerItem.Image = null;
			}
			else if (Image != null)
			{
				// The old path is kept so its file is removed only after the new upload returns;
				// if the upload throws, the item still refers to the old file.
				string oldImage = bannerItem.Image;
				bannerItem.Image = await _fileUploadService.UploadImageAsync(Image, UploadFolder.Banner);
				_fileUploadService.RemoveFile(oldImage);
			}
			// Fields are copied onto the loaded entity one by one, so ID and CreatedAt keep their
			// stored values.
			bannerItem.PositionID = request.PositionID;
			bannerItem.Subject = request.Subject;
			bannerItem.Width = request.Width;
			bannerItem.Height = request.Height;
			bannerItem.Link = request.Link;
			bannerItem.Order = request.Order;
			bannerItem.IsActive = request.IsActive;
			bannerItem.StartAt = request.StartAt;
			bannerItem.EndAt = request.EndAt;
			bannerItem.UpdatedAt = DateTime.Now;

			_db.BannerItem.Update(bannerItem);
			int affectedRows = await _db.SaveChangesAsync();

			if (affectedRows <= 0)
			{
				throw new Exception("배너 수정 중 오류가 발생했습니다.");
			}

			string message = "배너가 정상적으로 수정되었습니다.";

			TempData["SuccessMessage"] = message;
			_logger.LogInformation(message);

			// On success the browser goes back to the edit page of the same item.
			return Redirect($"/Page/Banner/Item/{request.ID}/Edit");
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;

			// Edit reloads the form from the database, so the posted changes are not redisplayed,
			// and an id that is not found sends the browser to the list.
			return await Edit(request.ID);
		}
	}

	/// <summary>
	/// 배너 아이템 제거
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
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

			// FindAsync looks the row up by primary key.
			BannerItem? bannerItem = await _db.BannerItem.FindAsync(id);

			// null 체크
			if (bannerItem == null)
			{
				throw new Exception("배너 정보를 찾을 수 없습니다.");
			}

			// 파일도 함께 제거됨
			_fileUploadService.RemoveFile(bannerItem.Image);

			_db.BannerItem.Remove(bannerItem);
			int affectedRows = await _db.SaveChangesAsync();

			if (affectedRows <= 0)
			{
				throw new Exception("배너 삭제 중 오류가 발생했습니다.");
			}

			string message = "배너가 정상적으로 삭제되었습니다.";

			TempData["SuccessMessage"] = message;
			_logger.LogInformation(message);
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;
		}

		return Redirect($"/Page/Banner/Item");
	}

	/// <summary>
	/// 배너 아이템 일괄 제거
	/// </summary>
	/// <param name="ids"></param>
	/// <returns></returns>
	[HttpPost("Item/Delete")]
	public async Task<IActionResult> Delete([FromForm] int[] ids)
	{
		try
		{
			// 유효하지 않은 ID 값이면 예외 처리
			if (ids == null || ids.Length == 0)
			{
				// Rejects a missing or empty id array before any deletion.
				throw new Exception("유효하지 않은 접근입니다.");
			}

			// 배너 일괄 삭제 처리
			foreach (int id in ids)
			{
				// 배너 아이템 확인
				BannerItem? bannerItem = await _db.BannerItem.FindAsync(id);

				// null 체크
				if (bannerItem == null)
				{
					throw new Exception("배너 정보를 찾을 수 없습니다.");
				}

				_fileUploadService.RemoveFile(bannerItem.Image);

				_db.BannerItem.Remove(bannerItem);
				// Each id is saved on its own, so rows deleted before a missing or failing id stay
				// deleted; with ids [3, 99, 5] and 99 missing, 3 is deleted, the loop throws, and
				// 5 remains.
				int affectedRows = await _db.SaveChangesAsync();

				if (affectedRows <= 0)
				{
					throw new Exception($"{id}번호의 배너 삭제 중 오류가 발생했습니다.");
				}
			}

			string message = "배너가 정상적으로 삭제되었습니다.";

			TempData["SuccessMessage"] = message;
			_logger.LogInformation(message);
		}
		catch (Exception e)
		{
			_logger.LogError(e, e.Message);
			TempData["ErrorMessages"] = e.Message;
		}

		return Redirect($"/Page/Banner/Item");
	}
}
