/*
 * An ASP.NET Core MVC controller that lists, creates, edits and deletes Document rows through the
 * EF Core context, for signed-in users only. The Write form posts to Create and the Edit page
 * posts to Update. Both check model validity and that Code is unique before saving. Every failure
 * is thrown as an Exception and caught in the same action, which puts the message in
 * TempData["ErrorMessages"] and renders a view. Success puts a message in
 * TempData["SuccessMessage"] and redirects. The pages read ViewBag.siteURL from the
 * AppConfig:AppName setting.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Models;
using belmerel.Models.Page;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Controllers.Page
{
    /// <summary>
    /// The Route prefix joins each action's template, so Edit answers at Page/Document/Edit/5, for
    /// example.
    /// </summary>
    [Authorize]
    [Route("Page")]
    public class DocumentController : Controller
    {
        private readonly ILogger<DocumentController> _logger;
        private readonly DefaultDbContext _db;
        private readonly IConfiguration _config;
        /// <summary>
        /// Views are given by full path because they live under Page/Document rather than where the
        /// controller name would place them.
        /// </summary>
        private readonly string _IndexViewPath = "~/Views/Page/Document/Index.cshtml";
        private readonly string _WriteViewPath = "~/Views/Page/Document/Write.cshtml";
        private readonly string _EditViewPath = "~/Views/Page/Document/Edit.cshtml";
        public DocumentController(ILogger<DocumentController> logger, DefaultDbContext db, IConfiguration config)
        {
            _logger = logger;
            _db = db;
            _config = config;
        }
        
        /// <summary>
        /// 에러 페이지를 반환하는 메서드
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            // Uses the current Activity id when there is one, and otherwise the request's trace
            // identifier.
            return View(
                new ErrorViewModel
                {
                    RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier
                }
            );
        }
        
        /// <summary>
        /// Index 페이지
        /// </summary>
        [HttpGet("Document")]
        public IActionResult Index()
        {
            ViewBag.siteURL = _config["AppConfig:AppName"];
            // Loads every document into memory, newest ID first.
            ViewBag.Documents = _db.Document.OrderByDescending(c => c.ID).ToList();
            return View(_IndexViewPath);
        }
        
        [HttpGet("Document/Write")]
        public IActionResult Write()
        {
            ViewBag.siteURL = _config["AppConfig:AppName"];
            return View(_WriteViewPath);
        }
        
        /// <summary>
        /// 새로운 문서를 등록합니다.
        /// </summary>
        [HttpPost("Document/Create")]
        public async Task<IActionResult> Create(Document request)
        {
            try
            {
                if (!ModelState.IsValid)
                {
                    // Thrown so that the catch block re-renders the Write form with the user's
                    // input and the error message.
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }

                // Code must be unique across all documents, so it is checked before the insert.
                bool codeExists = await _db.Document.AnyAsync(c => c.Code == request.Code);

                if (codeExists)
                {
                    throw new Exception("이미 존재하는 Code 주소입니다.");
                }

                // A null UpdatedAt marks a document that has never been edited; CreatedAt uses the
                // server's local time.
                request.UpdatedAt = null;
                request.CreatedAt = DateTime.Now;
    
                _db.Document.Add(request);

                int affectedRows = await _db.SaveChangesAsync();

                // SaveChangesAsync returns the number of rows written, so zero is treated as a
                // failed insert.
                if (affectedRows <= 0)
                {
                    throw new Exception("문서 등록 중 오류가 발생했습니다.");
                }

                string message = "문서가 정상적으로 등록되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);

                // A redirect rather than a view, so TempData carries the success message to the
                // Index request.
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                return View(_WriteViewPath, request);
            }
        }
        
        /// <summary>
        /// 편집 페이지 (비동기 방식)
        /// </summary>
        [HttpGet("Document/Edit/{id}")]
        public async Task<IActionResult> Edit(int id)
        {
            ViewBag.siteURL = _config["AppConfig:AppName"];

            try
            {
                // A non-positive id is rejected before any query runs.
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 문서 ID입니다.");
                }
                    
                var document = await _db.Document.FirstOrDefaultAsync(c => c.ID == id);

                if (document == null)
                {
                    throw new Exception("사용자 정보를 찾을 수 없습니다.");
                }

                return View(_EditViewPath, document);
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Calls Index directly, so the list renders in this same request and shows the
                // TempData error.
                return Index();
            }
        }
        
        /// <summary>
        /// 문서 정보를 업데이트하는 메서드 (비동기 방식)
        /// </summary>
        [HttpPost("Document/Update")]
        public async Task<IActionResult> Update(Document request)
        {
            try
            {
                if (!ModelState.IsValid)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }
                
                // The row's own ID is excluded from the check. Document 7 keeping Code "about"
                // passes, but another row already holding "about" fails.
                bool codeExists = await _db.Document.AnyAsync(c => c.Code == request.Code && c.ID != request.ID);

                if (codeExists)
                {
                    throw new Exception("이미 존재하는 Code 주소입니다.");
                }

                // Only the fields copied below change on the fetched entity, so CreatedAt keeps
                // its stored value.
                var document = await _db.Document.FindAsync(request.ID);
                
                if (document == null)
                {
                    throw new Exception("사용자 정보를 찾을 수 없습니다.");
                }

                document.IsActive = request.IsActive;
                document.Code = request.Code;
                document.Subject = request.Subject;
                document.Content = request.Content;
                // Setting UpdatedAt means a save changes a column even when no other field
                // changed, so affectedRows stays above zero.
                document.UpdatedAt = DateTime.Now;

                _db.Document.Update(document);
                int affectedRows = await _db.SaveChangesAsync();

                if (affectedRows <= 0)
                {
                    throw new Exception("문서 수정 중 오류가 발생했습니다.");
                }

                string message = "문서가 정상적으로 수정되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);

                // Redirects back to the same document's Edit page, where the success message is
                // shown.
                return RedirectToAction("Edit", new { id = request.ID });
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                // Re-renders with the submitted values rather than the stored row, so the user's
                // edits are kept.
                return View(_EditViewPath, request);
            }
        }
        
        /// <summary>
        /// 문서 정보를 삭제하는 메서드 (비동기 방식)
        /// </summary>
        [HttpPost("Document/Delete/{id}")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            try
            {
                if (id <= 0)
                {
                    throw new Exception("유효하지 않은 문서 ID입니다.");
                }

                // Delete accepts only posts that carry a valid antiforgery token. Any failure
                // below re-renders the list with the error.
                Document document = await _db.Document.FindAsync(id);

                if (document == null)
                {
                    throw new Exception("문서 정보를 찾을 수 없습니다.");
                }

                _db.Document.Remove(document);
                int affectedRows = await _db.SaveChangesAsync();

                if (affectedRows <= 0)
                {
                    throw new Exception("문서 삭제 중 오류가 발생했습니다.");
                }

                string message = "문서가 정상적으로 삭제되었습니다.";
                TempData["SuccessMessage"] = message;
                _logger.LogInformation(message);

                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                return Index();
            }
        }
    }
}
