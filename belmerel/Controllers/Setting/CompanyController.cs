/*
 * Shows and saves company settings. Index loads every config entry and builds the bank dropdown
 * from BankCodeData.List, marking as selected the item whose value equals the stored
 * company_bank_code. Save validates a CompanyForm, writes it with Func.SaveConfig through the
 * repository's Replace, and redirects with a TempData message. On invalid input it re-runs Index
 * to refill ViewBag and re-renders the form with the posted values.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using belmerel.Constants;
using belmerel.Models;
using belmerel.Repository;
using belmerel.Helpers;

namespace belmerel.Controllers.Setting;

[Authorize]
[Route("Setting")]
public class CompanyController
(
    ILogger<CompanyController> logger
    , ConfigRepository configRepository
) : Controller
{
    private readonly ILogger<CompanyController> _logger = logger;
    private readonly ConfigRepository _configRepository = configRepository;
    private readonly string _ViewPath = "~/Views/Setting/Company.cshtml";

    [HttpGet("Company")]
    public IActionResult Index()
    {
        var config = _configRepository.GetAll();

        ViewBag.config = config;
        // If the stored code matches no list value, no item is marked selected.
        ViewBag.bankCodes = BankCodeData.List.Select(item => new SelectListItem
        {
            Value = item.Value,
            Text = item.Text,
            Selected = item.Value == config.GetConfig("company_bank_code"),
        }).ToList();

        return View(_ViewPath);
    }

    [HttpPost("Company")]
    public IActionResult Save(CompanyForm request)
    {
        if (!ModelState.IsValid)
        {
            var message = "회사 정보 설정 값 저장에 실패";
            _logger.LogWarning(message);
            TempData["ErrorMessages"] = message;
            Index();
            return View(_ViewPath, request);
        }

        // Reached only after validation passes, so an invalid post never reaches the repository.
        Func.SaveConfig(request, _configRepository.Replace);

        {
            var message = "회사 정보 설정 값이 정상적으로 저장되었습니다.";
            _logger.LogInformation(message);
            TempData["SuccessMessage"] = message;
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
