/*
 * Shows and saves the basic settings page. The GET action loads all config entries and the users
 * in the Admin role into ViewBag. The POST action validates a BasicForm and stores it through
 * Func.SaveConfig, using the repository's Replace as the writer. It then redirects back with a
 * status message in TempData.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using belmerel.Helpers;
using belmerel.Models;
using belmerel.Models.User;
using belmerel.Repository;

namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class BasicController
(
    ILogger<BasicController> logger,
    ConfigRepository configRepository,
    UserManager<ApplicationUser> userManager
) : Controller
{
    private readonly ILogger<BasicController> _logger = logger;
    private readonly ConfigRepository _configRepository = configRepository;
    private readonly UserManager<ApplicationUser> _userManager = userManager;
    private readonly string _ViewPath = "~/Views/Setting/Basic.cshtml";

    [HttpGet("Basic")]
    public IActionResult Index()
    {
        ViewBag.config = _configRepository.GetAll();
        ViewBag.Admin = _userManager.GetUsersInRoleAsync("Admin").Result?.ToList();
        return View(_ViewPath);
    }

    [HttpPost("Basic")]
    public IActionResult Save(BasicForm request)
    {
        if (!ModelState.IsValid)
        {
            var message = "기본 설정 값 저장에 실패";
            _logger.LogWarning(message);
            TempData["ErrorMessages"] = message;
            // Called only to refill ViewBag with the config entries and admin users, which the
            // re-rendered view needs; its own return value is discarded.
            Index();
            return View(_ViewPath, request);
        }

        Func.SaveConfig(request, _configRepository.Replace);

        {
            var message = "기본 설정 값이 정상적으로 저장되었습니다.";
            _logger.LogInformation(message);
            TempData["SuccessMessage"] = message;
            // Redirecting after a successful post means a browser refresh repeats the GET instead
            // of the save, and TempData carries the message across the redirect.
            return RedirectToAction("Index");
        }
    }

    [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
    public IActionResult Error()
    {
        return View(new ErrorViewModel
        {
            RequestId = System.Diagnostics.Activity.Current?.Id
                ?? HttpContext.TraceIdentifier
        });
    }   
}
