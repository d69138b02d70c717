/*
 * Admin-policy page that lists every environment variable of the running process, read fresh on
 * each request, in the Envs view. The error action renders an uncached page with the trace id.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using belmerel.Models;

namespace belmerel.Controllers.Setting;

[Authorize(Policy = "Admin")]
[Route("Setting")]
public class EnvsController (
    ILogger<EnvsController> logger,
    IHostEnvironment env
    ): Controller
{
    private readonly ILogger<EnvsController> _logger = logger;
    private readonly IHostEnvironment _env = env;

    [HttpGet("Envs")]
    public IActionResult Index()
    {
        // Returns a name/value dictionary for the current process scope.
        ViewBag.EnvVars = Environment.GetEnvironmentVariables();
        return View("~/Views/Setting/Envs.cshtml");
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
