/*
 * Admin-only controller under the Director route. It serves an uncached error view, a GET page at
 * Director/Attach and a Save POST that binds an AttachViewModel, and each of these renders its own
 * view.
 */
using Microsoft.AspNetCore.Authorization;
using belmerel.Data;
using belmerel.Models.Business.View;
using belmerel.Models.Entity.Mapping;
using belmerel.Models.Views;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Director
{
    /// <summary>
    /// Only users who satisfy the Admin policy reach these actions, while the Page controllers only
    /// require a signed-in user.
    /// </summary>
    [Authorize(Policy = "Admin")]
    [Route("Director")]
    public class AttachController : Controller
    {
        // repository
        private readonly IUnitOfWorkRepository repository;

        // constructor
        public AttachController(IUnitOfWorkRepository repository)
        {
            this.repository = repository;
        }

        // 에러
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true, Duration = 0)]
        public IActionResult Error()
        {
            // No-store cache headers keep error pages out of browser and proxy caches.
            return View();
        }

        // GET
        // 그룹 부여
        [HttpGet("Attach")]
        public async Task<IActionResult> Index(string userID)
        {
            // view
            return View();
        }

        // POST
        // 고객 이동
        [HttpPost]
        public async Task<IActionResult> Save(AttachViewModel request)
        {
            return View();
        }
    }
}
