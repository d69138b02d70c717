/*
 * Manages banner items with a paged list filtered by an optional position, create and edit forms,
 * and single or bulk delete. Before every action, OnActionExecuting puts the banner positions and
 * a site select list into ViewBag, so every view can render its dropdowns. Uploaded images are
 * read into memory and stored as Base64 text on the item, and YouTube links pass through
 * URL.RemoveParameter. Each write stages a change on the shared unit of work and calls Save once,
 * then redirects to Index when Save reports more than zero rows.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using belmerel.Data;
using belmerel.Functions;
using belmerel.Models.Mappings;
using belmerel.Models.Page.Banner;
using belmerel.Resources;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Page.Banner
{
    [Authorize]
    [Route("Page/Banner")]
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
            // position
            List<BannerPosition>? position = repository.BannerPosition.Select();
            // This runs before every action, POSTs included, so every request queries the position
            // list even when no view is rendered.
            ViewBag.Position = position;

            // site
            List<SelectListItem> sites = [];
            // A leading option with an empty Value comes before the enum entries, so the form can
            // offer a choice that names no Site member.
            sites.Add(new SelectListItem { Text = "해당 없음", Value = "" });
            // Each Site member becomes one option, with Text from its display name and Value from
            // ToString(), which is the member name, so a posted value binds back to the same
            // member.
            sites.AddRange(Enum.GetValues(typeof(Site))
                    .Cast<Site>()
                    .Select(r => new SelectListItem
                    {
                        Text = r.GetEnumDisplayName(),
                        Value = r.ToString()
                    })
                    .ToList());
            ViewBag.Site = sites;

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
        // 배너
        [HttpGet("Item/{positionID?}")]
        public IActionResult Index(int? positionID, [FromQuery] int page = 1)
        {
            // position
            if (positionID != null)
                ViewBag.PositionID = positionID;

            // 전체 수량
            int totalItems = repository.BannerItem.CountByPosition(positionID);

            // 목록
            List<BannerItem>? index = repository.BannerItem.PageByPosition(positionID, (page - 1) * 10, 10);
            // Pages hold 10 rows, so page 3 skips (3 - 1) * 10 = 20 rows and takes the next 10.
            // totalItems uses the same position filter, so the count matches the list.
            ViewBag.Index = index;

            // view
            AddPageModel(ref page, totalItems, "/Page/Banner/Item/Index");
            // page is passed by ref, so AddPageModel can change the caller's value after the list
            // query has already used it.
            return View();
        }

        [HttpGet("Item/Write")]
        public IActionResult Write() => View();

        // POST
        // 생성
        [HttpPost("Item/Create")]
        public async Task<IActionResult> Create(BannerItem request, IFormFile Image)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 이미지
            if (Image != null)
            {
                // 체크
                if (!Image.ContentType.Contains("image"))
                {
                    // TempData keeps the message for the next request, so it survives the redirect
                    // to Index. Any content type containing "image", such as image/png, passes
                    // this check.
                    TempData["Message"] = "이미지 파일을 선택해주세요.";
                    return RedirectToAction("Index");
                }

                // 비트맵
                using (var memoryStream = new MemoryStream())
                {
                    // 이미지
                    Image.CopyTo(memoryStream);
                    // The whole upload is buffered in memory and stored as Base64 text, which is a
                    // third larger than the file: 3 bytes become 4 characters.
                    request.Image = Convert.ToBase64String(memoryStream.ToArray());
                }
            }

            // 유튜브 링크
            if (request.YoutubeLink != null)
                request.YoutubeLink = URL.RemoveParameter(request.YoutubeLink);

            // 생성
            repository.BannerItem.Insert(request);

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
            BannerItem? get = await repository.BannerItem.FindByIDAsync(id);
            // An unknown id answers 404 instead of showing an empty form.
            if (get == null)
                return NotFound();

            // view
            return View(get);
        }

        // POST
        // 수정
        [HttpPost("Item/Update")]
        public async Task<IActionResult> Update(BannerItem request, IFormFile Image, [FromForm] bool IsImageRemove = false)
        {
            // 실패
            if (request == null)
                return BadRequest();

            // 항목
            BannerItem? get = await repository.BannerItem.FindByIDAsync(request.ID);
            // Changes go onto this loaded row, not onto the bound request, so fields the form does
            // not post keep their stored values.
            if (get == null)
                return NotFound();

            // 이미지
            if (Image != null)
            {
                // 체크
                if (Image != null && !Image.ContentType.Contains("image"))
                {
                    TempData["Message"] = "이미지 파일을 선택해주세요.";
                    return RedirectToAction("Index");
                }

                // 비트맵
                using (var memoryStream = new MemoryStream())
                {
                    // 이미지
                    Image.CopyTo(memoryStream);
                    // A new upload replaces the stored image. Without an upload, IsImageRemove
                    // clears the image, and with neither the old image stays.
                    get.Image = Convert.ToBase64String(memoryStream.ToArray());
                }
            }

            // 이미지 삭제
            else if (IsImageRemove)
                get.Image = null;

            // 유튜브 링크
            if (request.YoutubeLink != null)
                request.YoutubeLink = URL.RemoveParameter(request.YoutubeLink);

            // 수정사항
            get.Language = request.Language;
            // Together with Language above, only Title, Link, Target, Image and YoutubeLink change
            // here, and any other property posted with the item is ignored.
            get.Title = request.Title;
            get.Link = request.Link;
            get.Target = request.Target;
            // A null or empty link becomes null, and so does the literal text "null". Any other
            // link is stored as URL.RemoveParameter returns it, applied here to the value that
            // already went through it above.
            get.YoutubeLink = string.IsNullOrEmpty(request.YoutubeLink) ? null : request.YoutubeLink.Equals("null") ? null : request.YoutubeLink != null ? URL.RemoveParameter(request.YoutubeLink) : null;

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
            BannerItem? get = await repository.BannerItem.FindByIDAsync(id);
            // Single delete requires an antiforgery token, and an unknown id answers 404 before
            // anything is staged.
            if (get == null)
                return NotFound();

            // 삭제
            repository.BannerItem.Delete(get);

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
            List<BannerItem>? get = repository.BannerItem.FindByIDInArray(ids);
            // Only a null result answers 404. Every row in a returned list is staged for deletion
            // and written by the one Save call below.
            if (get == null)
                return NotFound();

            // 삭제
            repository.BannerItem.Delete(get);

            // 저장
            return await repository.Save() > 0 ? RedirectToAction("Index") : StatusCode(NotImplemented.Item1, NotImplemented.Item2);
        }
    }
}
