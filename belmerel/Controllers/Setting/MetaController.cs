/*
 * Shows and saves meta tag settings. Index puts all config entries into ViewBag. Save validates a
 * MetaForm, writes it through Func.SaveConfig using the repository's Replace, and redirects to
 * Index with a success message in TempData.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helpers;
using belmerel.Models;
using belmerel.Repository;


namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class MetaController
(
    ILogger<MetaController> logger
    , ConfigRepository configRepository
) : Controller
{
    private readonly ILogger<MetaController> _logger = logger;
    private readonly ConfigRepository _configRepository = configRepository;
    private readonly string _ViewPath = "~/Views/Setting/Meta.cshtml";

    [HttpGet("Meta")]
    public IActionResult Index()
    {
        ViewBag.config = _configRepository.GetAll();
        return View(_ViewPath);
    }

    [HttpPost("Meta")]
    public IActionResult Save(MetaForm request)
    {
        if (!ModelState.IsValid)
        {
            var message = "메타 태그 설정 값 저장에 실패";
            _logger.LogWarning(message);
            TempData["ErrorMessages"] = message;
            // Re-renders the form with the posted model so the entered values stay on screen; the
            // error text travels in TempData.
            return View(_ViewPath, request);
        }

        Func.SaveConfig(request, _configRepository.Replace);

        {
            var message = "메타 태그 설정 값이 정상적으로 저장되었습니다.";
            _logger.LogInformation(message);
            TempData["SuccessMessage"] = message;
            // Redirecting after the save means a refresh repeats the GET rather than the post.
            return RedirectToAction("Index");
        }
    }

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        return View(new ErrorViewModel
        {
            RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier
        });
    }
}
