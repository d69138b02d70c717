using Microsoft.AspNetCore.Identity.UI.Services;
using System.Text.Json;

namespace belmerel.Services
{
	/// <summary>
	/// Identity UI account pages send their account mail through this.
	/// </summary>
	public class EmailSender : IEmailSender
	{
		public async Task SendEmailAsync(string email, string subject, string message)
		{
		}
	}
}
