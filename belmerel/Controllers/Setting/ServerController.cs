/*
 * Gathers a snapshot of the host and the running process for the server settings page: hosting
 * environment names and paths, OS and runtime descriptions, process memory and CPU time, and WMI
 * results for processors, memory devices and disk drives. Everything is collected on each request
 * and handed to a fixed Razor view through ViewBag, with no state kept between calls.
 */
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.Json;
using belmerel.Models;
using belmerel.Repository;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace belmerel.Controllers.Setting
{
    [Authorize]
    [Route("Setting")]
    public class ServerController : Controller
    {
        private readonly ILogger<ServerController> _logger;
        private readonly IHostEnvironment _env;

        public ServerController(ILogger<ServerController> logger, IHostEnvironment env)
        {
            _logger = logger;
            _env = env;
        }

        // 서버 보기
        [HttpGet("Server")]
        public IActionResult Index()
        {
            // Fetched once so that the memory and CPU figures below both come from this one
            // process object.
            Process currentProcess = Process.GetCurrentProcess();

            // memoryUsageMB uses integer division, so 157,286,400 bytes becomes 150 and any
            // fraction is dropped; systemUpTime turns the milliseconds since system start into a
            // TimeSpan string, so 90,061,000 ms gives 1.01:01:01.
            var info = new
            {
                env = _env.EnvironmentName,
                contentRoot = _env.ContentRootPath,
                appName = _env.ApplicationName,
                osDescription = RuntimeInformation.OSDescription,
                osArchitecture = RuntimeInformation.OSArchitecture.ToString(),
                frameworkDescription = RuntimeInformation.FrameworkDescription,
                processArchitecture = RuntimeInformation.ProcessArchitecture.ToString(),
                memoryUsageMB = currentProcess.WorkingSet64 / 1024 / 1024,
                cpuTime = currentProcess.TotalProcessorTime,
                machineName = Environment.MachineName,
                currentDirectory = Environment.CurrentDirectory,
                systemDirectory = Environment.SystemDirectory,
                is64BitOS = Environment.Is64BitOperatingSystem,
                is64BitProcess = Environment.Is64BitProcess,
                processorCount = Environment.ProcessorCount,
                systemUpTime = TimeSpan.FromMilliseconds(Environment.TickCount64).ToString(),
            };

            // Each Get() runs a Windows Management Instrumentation query on the host and returns a
            // collection of objects that the view enumerates.
            ViewBag.cpu = new ManagementObjectSearcher("select * from Win32_Processor").Get();
            ViewBag.memory = new ManagementObjectSearcher("select * from Win32_MemoryDevice").Get();
            ViewBag.disk = new ManagementObjectSearcher("select * from Win32_DiskDrive").Get();
            ViewBag.Info = info;

            return View("~/Views/Setting/Server.cshtml");
        }

        // 오류
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
