/*
 * Sends one HTML mail over SMTP with SSL, reading the server, port, sender address and password
 * from the stored settings on every call, so a settings change applies to the next message.
 */
using belmerel.Helpers;
using belmerel.Repository;
using Microsoft.AspNetCore.Identity.UI.Services;
using System.Net;
using System.Net.Mail;

namespace belmerel.Services
{
	/// <summary>
	/// Identity UI account pages send their account mail through this, with the saved SMTP settings.
	/// </summary>
	public class EmailSender(ConfigRepository configRepository, ILogger<EmailSender> logger) : IEmailSender
	{
		public async Task SendEmailAsync(string email, string subject, string message)
		{
			var config = configRepository.GetAll();
			string smtpServer = Func.GetConfig(config, "smtp_server");
			// With no server configured, the mail is skipped and a warning naming the recipient
			// and subject is logged, so the caller sees no exception.
			if (string.IsNullOrEmpty(smtpServer))
			{
				logger.LogWarning("SMTP 서버가 설정되지 않아 " + email + " 에게 메일을 보내지 않았습니다: " + subject);
				return;
			}
			// int.Parse throws when the smtp_port value is not a whole number, and then no mail is
			// sent.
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
				Subject = subject,
				Body = message,
				IsBodyHtml = true
			};
			mailMessage.To.Add(email);

			await client.SendMailAsync(mailMessage);
		}
	}
}
