/*
 * Middleware-style class whose InvokeAsync receives the current request's HttpContext.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace belmerel.Middleware
{
	public class Common
	{
		public async Task InvokeAsync(HttpContext context)
		{
		}
	}
}
