/*
 * Manages FAQ questions with a paged list filtered by an optional category, create and edit forms,
 * and single or bulk delete. OnActionExecuting puts the category list from SelectPosition into
 * ViewBag before every action, so the forms and the list can offer categories. Each write stages a
 * change on the shared unit of work and calls Save once. It redirects to Index when Save reports
 * more than zero rows and otherwise answers with the NotImplemented status pair.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Filters;
using belmerel.Data;
using belmerel.Models.Mappings;
using belmerel.Models.Page.Faq;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page.Faq
{
    [Authorize]
    [Route("Page/Faq")]
    public partial class ItemController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public ItemController(IUnitOfWorkRepository repository)
        {
            this.repository = repository;
        }

        // actioning
        public override void OnActionExecuting(ActionExecutingContext context)
        {
            // 카테고리
            List<FaqCategory>? faqCategory = repository.FaqCategory.SelectPosition();
            // This runs before every action, POSTs included, so every request reads the
            // categories.
            ViewBag.Category = faqCategory;

            // base
            base.OnActionExecuting(context);
        }

        // 에러
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true, Duration = 0)]
        public IActionResult Error()
        {
            return View();
        }

        // GET
        // 질문
        [HttpGet("Item/{categoryID?}")]
        public IActionResult Index(int? categoryID, [FromQuery] int page = 1)
        {
            // category
            if (categoryID != null)
                ViewBag.CategoryID = categoryID;

            // 전체 수량
            int totalItems = repository.FaqItem.CountByPosition(categoryID);

            // 목록
            List<FaqItem>? index = repository.FaqItem.PageByPosition(categoryID, (page - 1) * 10, 10);
            // Ten questions make a page, so page 2 skips 10 rows and takes the next 10. totalItems
            // uses the same categoryID filter, so paging matches the list.
            ViewBag.Index = index;

            // view
            AddPageModel(ref page, totalItems, "/Page/Faq/Item/Index");
            // page goes by ref, so AddPageModel may change the caller's value after the query has
            // already run.
            return View();
        }

        /// <summary>
        /// Renders the empty create form, using the categories already in ViewBag.
        /// </summary>
        [HttpGet("Item/Write")]
        public IActionResult Write() => View();

        // POST
        // 생성
        [HttpPost("Item/Create")]
        public async Task<IActionResult> Create(FaqItem request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 생성
            repository.FaqItem.Insert(request);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // GET
        // 수정
        [HttpGet("Item/{id}/Edit")]
        public async Task<IActionResult> Edit(int id)
        {
            // id
            ViewBag.ID = id;

            // 항목
            FaqItem? get = await repository.FaqItem.FindByIDAsync(id);
            // An unknown id answers 404 instead of showing an empty form.
            if (get == null)
                return NotFound();

            // view
            return View(get);
        }

        // POST
        // 수정
        [HttpPost("Item/Update")]
        public async Task<IActionResult> Update(FaqItem request)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 항목
            FaqItem? get = await repository.FaqItem.FindByIDAsync(request.ID);
            // Title and Content are copied onto this loaded row, and any other posted field is
            // ignored.
            if (get == null)
                return NotFound();

            // 수정사항
            get.Title = request.Title;
            // An empty Content is stored as null, so a cleared answer is saved as null rather than
            // as an empty string.
            get.Content = string.IsNullOrEmpty(request.Content) ? null : request.Content;

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // POST
        // 삭제
        [HttpPost("Item/{id}/Delete")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Delete(int id)
        {
            // 항목
            FaqItem? get = await repository.FaqItem.FindByIDAsync(id);
            // Needs a valid antiforgery token, and an unknown id answers 404 before anything is
            // staged.
            if (get == null)
                return NotFound();

            // 삭제
            repository.FaqItem.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }

        // POST
        // 삭제
        [HttpPost("Item/Delete")]
        public async Task<IActionResult> Delete([FromForm] int[] ids)
        {
            // 실패
            if (ids == null)
                return BadRequest();

            // 항목
            List<FaqItem>? get = repository.FaqItem.FindByIDInArray(ids);
            // Only a null result answers 404, and every row in a returned list is staged for
            // deletion and saved together.
            if (get == null)
                return NotFound();

            // 삭제
            repository.FaqItem.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
