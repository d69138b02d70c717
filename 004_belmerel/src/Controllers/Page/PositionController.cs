/*
 * Lists banner positions and saves edits to their Subject in bulk. Save loads every posted id at
 * once and rejects the post when any id is unknown. It then copies each posted Subject onto its
 * loaded row before one Save call. It redirects to Index whenever Save reports zero or more rows,
 * so a post that changes nothing also succeeds.
 */
using Microsoft.AspNetCore.Authorization;
using belmerel.Data;
using belmerel.Models.Mappings;
using belmerel.Models.Page.Banner;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page
{
    [Authorize]
    [Route("Page")]
    public class PositionController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public PositionController(IUnitOfWorkRepository repository)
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
        // 배너
        [HttpGet("Banner")]
        public IActionResult Index()
        {
            // position
            ViewBag.Position = repository.BannerPosition.Select();

            // view
            return View();
        }
		
        // POST
        // 배너 위치
        [HttpPost("Banner")]
        public async Task<IActionResult> Save([FromForm] List<BannerPosition> request)
        {
            // 실패
            if (request.Count.Equals(0))
                return BadRequest();

            // id
            int[] ids = request.Select(x => x.ID).ToArray();

            // 항목
            List<BannerPosition>? get = repository.BannerPosition.FindByIDInArray(ids);
            // A null list, or one missing some requested ids, is rejected here, so First() below
            // always finds its row.
            if (get == null || get.Count != ids.Distinct().Count())
                return NotFound();

            // 수정
            BannerPosition template;
            // Posted entries are applied in order, so when an id appears twice its last Subject is
            // the one kept.
            for (int i = 0; i < request.Count; i++)
            {
                template = request[i];
                // Only Subject is copied, and the other posted fields of the position are ignored.
                get.Where(x => x.ID.Equals(template.ID)).First().Subject = template.Subject;
            }

            // 저장
            return await repository.Save() >= 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
