/*
 * Lets a signed-in user view the stored configuration and send a test message using the SMTP
 * settings held in it. The GET action loads all configuration entries, and the POST action reads
 * the server, port, sender and password from those entries, builds an SSL client and a plain-text
 * message, and sends it to the typed address. Results reach the page through TempData: errors come
 * with a redirect back to the GET action, and success comes with a direct render of the same view.
 */
using Microsoft.AspNetCore.Mvc;
using belmerel.Models;
using belmerel.Repository;
using System.Diagnostics;
using System.Net.Mail;
using System.Net;
using belmerel.Helpers;
using Microsoft.AspNetCore.Authorization;

namespace belmerel.Controllers.Setting
{
    [Authorize]
    [Route("Setting")]
    public class TestController : Controller
    {
        private readonly ILogger<TestController> _logger;
        private readonly ConfigRepository _configRepository;
        /// <summary>
        /// Shared by Index and the successful Send, so both render the same page.
        /// </summary>
        private readonly string _ViewPath = "~/Views/Setting/Test.cshtml";

        public TestController(ILogger<TestController> logger, ConfigRepository configRepository)
        {
            _logger = logger;
            _configRepository = configRepository;
        }

        // 테스트
        [HttpGet("Test")]
        public IActionResult Index()
        {
            ViewBag.config = _configRepository.GetAll();

            return View(_ViewPath);
        }

        // 이메일 테스트
        [HttpPost("Test")]
        public async Task<IActionResult> Send(string email)
        {
            try
            {
                // A null or empty address stops here, before any configuration is read.
                if (string.IsNullOrEmpty(email))
                {
                    TempData["ErrorMessages"] = "이메일 주소를 입력해주세요.";
                    return RedirectToAction("Index", "Test");
                }

                var config = _configRepository.GetAll();
                string smtpServer = Func.GetConfig(config, "smtp_server");
                // int.Parse throws on a missing or non-numeric port value, which the general catch
                // turns into an error message and a redirect.
                int smtpPort = int.Parse(Func.GetConfig(config, "smtp_port"));
                string fromEmail = Func.GetConfig(config, "smtp_from_email");
                string emailPassword = Func.GetConfig(config, "smtp_email_password");

                using SmtpClient client = new SmtpClient(smtpServer, smtpPort)
                {
                    Credentials = new NetworkCredential(fromEmail, emailPassword),
                    EnableSsl = true
                };

                using MailMessage mailMessage = new MailMessage()
                {
                    From = new MailAddress(fromEmail),
                    Subject = "Test E-mail",
                    Body = "현재 이메일을 보고 있거나 받았다면 이메일이 정상적으로 수신된 것입니다.",
                    IsBodyHtml = false
                };
                // A malformed recipient address throws here and ends in the general catch.
                mailMessage.To.Add(email);

                await client.SendMailAsync(mailMessage);

                TempData["SuccessMessage"] = "이메일이 전송되었습니다.";
                // The success path renders the view directly instead of redirecting, so the
                // message shows in this same response.
                return View(_ViewPath);
            }
            catch (SmtpException smtpEx)
            {
                // This handler is listed before the general one because SmtpException derives from
                // Exception; its status code goes only to the log, while the user sees just the
                // message text.
                TempData["ErrorMessages"] = smtpEx.Message;
                Console.WriteLine($"SMTP error: {smtpEx.Message}");
                _logger.LogError($"SMTP error: {smtpEx.StatusCode} - {smtpEx.Message}");

                return RedirectToAction("Index", "Test");
            }
            catch (Exception ex)
            {
                TempData["ErrorMessages"] = ex.Message;
                Console.WriteLine($"Email sending failed: {ex.Message}");
                _logger.LogError("Failed to send email to " + email + ": " + ex.Message);
                
                return RedirectToAction("Index", "Test");
            }
        }

        // 오류
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }
    }
}
