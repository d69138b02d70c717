/*
 * Handles page documents: create, edit, update and delete go through the shared unit of work,
 * while the Index and Write GET routes answer 404. Edit loads the document by id together with the
 * banner position list for its view. Update copies only Content onto the stored row before saving,
 * and successful writes redirect to Index.
 */
using Microsoft.AspNetCore.Authorization;
using belmerel.Data;
using belmerel.Models.Mappings;
using belmerel.Models.Page;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page
{
    /// <summary>
    /// Any signed-in user may use these actions, and no policy is required.
    /// </summary>
    [Authorize]
    [Route("Page")]
    public class DocumentController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public DocumentController(IUnitOfWorkRepository repository)
        {
            this.repository = repository;
        }

        // 에러
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true, Duration = 0)]
        public IActionResult Error()
        {
            // Responses from this action carry no-store cache headers.
            return View();
        }

        // GET
        // 문서
        [HttpGet("Document")]
        public IActionResult Index() => NotFound();

        /// <summary>
        /// Like Index, this GET route answers 404 without rendering a view.
        /// </summary>
        [HttpGet("Document/Write")]
        public IActionResult Write() => NotFound();

        // POST
        // 생성
        [HttpPost("Document/Create")]
        public async Task<IActionResult> Create(Document request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 생성
            repository.Document.Insert(request);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // GET
        // 수정
        [HttpGet("Document/Edit/{id}")]
        public async Task<IActionResult> Edit(int id)
        {
            // id
            ViewBag.ID = id;

            // position
            ViewBag.Position = repository.BannerPosition.Select();

            // 항목
            Document? get = await repository.Document.FindByIDIncludeAttachAsync(id);
            // Edit loads with FindByIDIncludeAttachAsync, while Update and Delete use
            // FindByIDAsync. An unknown id answers 404.
            if (get == null)
                return NotFound();

            // view
            return View(get);
        }

        // POST
        // 수정
        [HttpPost("Document/Update")]
        public async Task<IActionResult> Update(Document request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 항목
            Document? get = await repository.Document.FindByIDAsync(request.ID);
            // Content is the only field copied from the request, and everything else on the stored
            // document stays as it was.
            if (get == null)
                return NotFound();

            // 수정사항
            get.Content = request.Content;

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // POST
        // 삭제
        [HttpPost("Document/Delete/{id}")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            // 항목
            Document? get = await repository.Document.FindByIDAsync(id);
            // A request without a valid antiforgery token is rejected before this action runs, and
            // an unknown id answers 404 before anything is staged.
            if (get == null)
                return NotFound();

            // 삭제
            repository.Document.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
