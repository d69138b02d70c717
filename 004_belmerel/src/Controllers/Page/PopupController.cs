/*
 * Manages popups with no category filter: a paged list, create and edit forms, and single or bulk
 * delete. Update copies the language, title, content, Start and Finish onto the stored popup. Each
 * write ends in one Save call and redirects to Index when Save reports more than zero rows.
 */
using Microsoft.AspNetCore.Authorization;
using belmerel.Data;
using belmerel.Models.Mappings;
using belmerel.Models.Page;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page
{
    [Authorize]
    [Route("Page")]
    public partial class PopupController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public PopupController(IUnitOfWorkRepository repository)
        {
            this.repository = repository;
        }

        // 에러
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true, Duration = 0)]
        public IActionResult Error()
        {
            return View();
        }

        // GET
        // 팝업
        [HttpGet("Popup")]
        public IActionResult Index([FromQuery] int page = 1)
        {
            // 전체 수량
            int totalItems = repository.Popup.Count();

            // 목록
            List<Popup>? index = repository.Popup.Page((page - 1) * 10, 10);
            // Ten popups make a page across the whole table, so page 1 takes rows 0 to 9 and page
            // 4 skips 30 rows.
            ViewBag.Index = index;

            // view
            AddPageModel(ref page, totalItems, "/Page/Popup/Index");
            // page goes by ref to AddPageModel, which may change it for the view.
            return View();
        }

        /// <summary>
        /// Renders the empty form whose post goes to Create.
        /// </summary>
        [HttpGet("Popup/Write")]
        public IActionResult Write() => View();

        // POST
        // 생성
        [HttpPost("Popup/Create")]
        public async Task<IActionResult> Create(Popup request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 생성
            repository.Popup.Insert(request);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // GET
        // 수정
        [HttpGet("Popup/{id}/Edit")]
        public async Task<IActionResult> Edit(int id)
        {
            // id
            ViewBag.ID = id;

            // 항목
            Popup? get = await repository.Popup.FindByIDAsync(id);
            // A missing popup answers 404.
            if (get == null)
                return NotFound();

            // view
            return View(get);
        }

        // POST
        // 수정
        [HttpPost("Popup/Update")]
        public async Task<IActionResult> Update(Popup request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 항목
            Popup? get = await repository.Popup.FindByIDAsync(request.ID);
            // Fields are copied onto this loaded row, so properties the form leaves out keep their
            // stored values.
            if (get == null)
                return NotFound();

            // 수정사항
            get.Language = request.Language;
            get.Title = request.Title;
            // An empty Content is saved as null rather than as an empty string.
            get.Content = string.IsNullOrEmpty(request.Content) ? null : request.Content;
            // Start and Finish are copied as posted, and nothing here compares them.
            get.Start = request.Start;
            get.Finish = request.Finish;

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // POST
        // 삭제
        [HttpPost("Popup/Delete/{id}")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            // 항목
            Popup? get = await repository.Popup.FindByIDAsync(id);
            // Needs a valid antiforgery token. The Popup/Delete/{id} route keeps this action apart
            // from the bulk Popup/Delete route.
            if (get == null)
                return NotFound();

            // 삭제
            repository.Popup.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // POST
        // 삭제
        [HttpPost("Popup/Delete")]
        public async Task<IActionResult> Delete([FromForm] int[] ids)
        {
            // 실패
            if (ids == null)
                return BadRequest();

            // 항목
            List<Popup>? get = repository.Popup.FindByIDInArray(ids);
            // Only a null result answers 404, and every row in a returned list is deleted by the
            // one Save call.
            if (get == null)
                return NotFound();

            // 삭제
            repository.Popup.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
