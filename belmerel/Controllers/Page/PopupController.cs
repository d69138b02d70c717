/*
 * Handles authenticated admin pages that list, create, edit and delete popup records in the
 * database context, with all routes under Page/Popup. Create and Update check the model state and
 * that the end date is not before the start date, save the changes, then redirect with a success
 * message kept in TempData. When a step fails, it throws an Exception whose message becomes the
 * user-facing error. On that failure path the form is shown again with the submitted data. Edit
 * loads one popup by ID for the edit form. Delete removes a single popup by route ID, or several
 * popups from a posted ID array.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using belmerel.Models;
using belmerel.Models.Page;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace belmerel.Controllers.Page
{
    /// <summary>
    /// Every action requires an authenticated user, and the "Page" route prefix combines with each
    /// action's template, so Index answers at Page/Popup.
    /// </summary>
    [Authorize] 
    [Route("Page")]
    public class PopupController : Controller
    {
        private readonly ILogger<PopupController> _logger;
        private readonly DefaultDbContext _db;

        private readonly IConfiguration _config;
        /// <summary>
        /// These view paths are absolute, so Create and Update can show the form views again even
        /// though the views do not match their action names.
        /// </summary>
        private readonly string _IndexViewPath = "~/Views/Page/Popup/Index.cshtml";
        private readonly string _WriteViewPath = "~/Views/Page/Popup/Write.cshtml";
        private readonly string _EditViewPath = "~/Views/Page/Popup/Edit.cshtml";
        public PopupController(ILogger<PopupController> logger, DefaultDbContext db, IConfiguration config)
        {
            _logger = logger;
            _db = db;
            _config = config;
        }
        
        /// <summary>
        /// Caching is turned off so each error page shows the current request's ID: the Activity ID
        /// when tracing is active, otherwise the trace identifier.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        [HttpGet("Popup")]
        public IActionResult Index([FromQuery]int page=1)
        {
          // Loads every popup with the newest ID first and passes the full count to Pagination
          // with a page size of 20; the list itself is not sliced here.
          ViewBag.Popups = _db.Popup.OrderByDescending(c=>c.ID).ToList();
          ViewBag.Total = ViewBag.Popups.Count;
          ViewBag.Pagination = new Pagination(ViewBag.Total,page,20,null);
          return View(_IndexViewPath);        
        }

        [HttpGet("Popup/Write")]
        public IActionResult Write()
        {
            return View(_WriteViewPath);
        }

        [HttpPost("Popup/Create")]
        public async Task<IActionResult> Create(Models.Page.Popup request)
        {
            try
            { 
                //모델 유효성 검사 실패시 오류 처리
                if (!ModelState.IsValid)
                {
                    // Each check throws an Exception whose message the catch block writes to
                    // TempData as the error shown to the user.
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }
                // 추가 검증 로직, 사용 기간이 시작 날짜보다 빠를때
                if (request.EndAt < request.StartAt)
                {
                    throw new Exception("사용 기간을 확인해주세요.");
                }

                //기본 값 설정
                request.UpdatedAt = null;
                request.CreatedAt = DateTime.Now;

                _db.Popup.Add(request);
                // SaveChangesAsync returns the number of rows written, and zero is treated as a
                // failed insert.
                int affectedRows = await _db.SaveChangesAsync();
                if (affectedRows <= 0)
                {
                    throw new Exception("팝업 등록 중 오류가 발생했습니다.");
                }

                string message = "팝업이 정상적으로 등록되었습니다.";
                TempData["SuccessMessage"] = message; 
                _logger.LogInformation(message);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                
                
                // Shows the Write form again with the posted model so the user's input is kept,
                // along with the error message.
                return View(_WriteViewPath, request);
            }
        }

        [HttpGet("Popup/{id}/Edit")]
        public async Task<IActionResult> Edit(int id)
        {
            try
            {
                // IDs of zero or below are rejected before any query, and a missing popup sends
                // the user back to the list with the error.
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 접근입니다.");
                }
                var popup = await _db.Popup.FirstOrDefaultAsync(c=>c.ID==id);
                if (popup == null)
                {
                    throw new Exception("팝업 정보를 찾을 수 없습니다.");
                }

                return View(_EditViewPath, popup);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;

                return RedirectToAction("Index");
            }
        }
        
        
        [HttpPost("Popup/Update")]
        public async Task<IActionResult> Update(Models.Page.Popup request)
        {
            try
            {
                //모델 유효성 검사 실패시 오류 처리
                if (!ModelState.IsValid)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }
                // 추가 검증 로직, 사용 기간이 시작 날짜보다 빠를때
                if (request.EndAt < request.StartAt)
                {
                    throw new Exception("사용 기간을 확인해주세요.");
                }
                // Loads the stored entity and copies only the editable fields onto it, so ID and
                // CreatedAt keep their stored values.
                var popup = await _db.Popup.FirstOrDefaultAsync(c=>c.ID==request.ID);
                if (popup == null)
                {
                    throw new Exception("팝업 정보를 찾을 수 없습니다.");
                }
                popup.Subject = request.Subject;
                popup.Content = request.Content;
                popup.IsActive = request.IsActive;
                popup.Link = request.Link;
                popup.Order = request.Order;
                popup.StartAt = request.StartAt;
                popup.EndAt = request.EndAt;
                popup.UpdatedAt = DateTime.Now;

                // The entity is already tracked, and Update marks all of its properties as
                // modified, so the save writes every column.
                _db.Popup.Update(popup);
                int affectedRows = await _db.SaveChangesAsync();
                if (affectedRows <= 0)
                {
                    throw new Exception("팝업 수정 중 오류가 발생했습니다.");
                }
                
                string message = "팝업이 정상적으로 수정되었습니다.";
                TempData["SuccessMessage"] = message; 
                _logger.LogInformation(message);
                // After a successful save, the user is redirected to the edit page of the same
                // popup, not to the list.
                return RedirectToAction("Edit",new
                {
                   id = request.ID 
                });
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                
                
                // The Edit view receives the posted request, not the stored entity, so the user's
                // unsaved edits stay in the form.
                return View(_EditViewPath, request);
            }
        }
        
        [HttpPost("Popup/Delete/{id}")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 문서 ID입니다.");
                }
                // FindAsync looks up by primary key and checks entities the context already tracks
                // before it queries the database.
                var popup = await _db.Popup.FindAsync(id);
                if(popup == null)
                {
                    throw new Exception("팝업 정보를 찾을 수 없습니다.");
                }
                _db.Popup.Remove(popup);

                int affectedRows = await _db.SaveChangesAsync();
                if(affectedRows <= 0)
                {
                    throw new Exception("팝업 삭제 중 오류가 발생했습니다.");
                }

                string message = "팝업이 정상적으로 삭제되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Calls Index directly, so the list is rendered in this same response instead of
                // through a redirect.
                return Index(1);
            }
        }

        [HttpPost("Popup/Delete")]
        public async Task<IActionResult> Delete([FromForm]int[] ids)
        {
            try
            {
                if (ids == null || ids.Length == 0)
                {
                    throw new Exception("유효하지 않은 접근입니다.");
                }

                // Each ID is removed and saved on its own, so popups deleted before a failure stay
                // deleted. For example, with ids [5, 99, 7] where 99 does not exist, 5 is deleted,
                // the loop stops at 99, and 7 remains.
                foreach (var id in ids)
                {
                    var popup = await _db.Popup.FindAsync(id);
                    if(popup == null)
                    {
                        throw new Exception("팝업 정보를 찾을 수 없습니다.");
                    }
                    _db.Popup.Remove(popup);

                    int affectedRows = await _db.SaveChangesAsync();
                    if(affectedRows <= 0)
                    {
                        throw new Exception($"{id}번호의 팝업 삭제 중 오류가 발생했습니다.");
                    }
                }
                string message = "팝업이 정상적으로 삭제되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Success and failure both end on the list page, and the outcome message travels
                // in TempData.
                return RedirectToAction("Index");
            }
        }
    }
}
