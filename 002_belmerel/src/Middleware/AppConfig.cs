/*
 * Holds the application's name and version as settable strings.
 */
using Microsoft.Extensions.Configuration;

namespace belmerel.Middleware
{
	public class AppConfig
	{
		public string AppName { get; set; }

		public string AppVersion { get; set; }
	}
}
