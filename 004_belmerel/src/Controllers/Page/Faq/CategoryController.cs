using Microsoft.AspNetCore.Authorization;
using belmerel.Data;
using belmerel.Models.Mappings;
using belmerel.Models.Page.Faq;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page.Faq
{
    /// <summary>
    /// Category names are edited in bulk on the same /Page/Faq route used for listing.
    /// </summary>
    [Authorize]
    [Route("Page")]
    public class CategoryController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public CategoryController(IUnitOfWorkRepository repository)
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
        // 카테고리
        [HttpGet("Faq")]
        public IActionResult Index()
        {
            // 카테고리
            ViewBag.Category = repository.FaqCategory.Select();

            // view
            return View();
        }

        // POST
        // 위치
        [HttpPost("Faq")]
        public async Task<IActionResult> Save([FromForm] List<FaqCategory> request)
        {
            // 실패
            if (request.Count.Equals(0))
                return BadRequest();

            // id
            int[] ids = request.Select(x => x.ID).ToArray();

            // 항목
            List<FaqCategory>? get = repository.FaqCategory.FindByIDInArray(ids);
            // Ids missing from the database return 404 here, so First() below always finds its
            // row.
            if (get == null || get.Count != ids.Distinct().Count())
                return NotFound();

            // 수정
            FaqCategory template;
            for (int i = 0; i < request.Count; i++)
            {
                template = request[i];
                // Only Subject is updated; other posted fields of the category are ignored.
                get.Where(x => x.ID.Equals(template.ID)).First().Subject = template.Subject;
            }

            // 저장
            return await repository.Save() >= 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
