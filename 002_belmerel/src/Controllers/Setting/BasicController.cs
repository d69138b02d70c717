/*
 * Shows and receives the basic settings form at Setting/Basic for signed-in users, and both the
 * GET and the POST render the default view.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using belmerel.Models;
using belmerel.Middleware;
using belmerel.Helpers;
using Microsoft.AspNetCore.Mvc;
using System.Text.Encodings.Web;

namespace belmerel.Controllers.Setting
{
    [Authorize]
    [Route("Setting")]
    public class BasicController : Controller
    {
        [HttpGet("Basic")]
        public IActionResult Index()
        {
			return View();
        }

        /// <summary>
        /// Uses the same path as Index, and model binding fills request from the posted form
        /// fields.
        /// </summary>
        [HttpPost("Basic")]
        public IActionResult Save(BasicForm request)
        {
            return View();
        }

        /// <summary>
        /// The error view is sent with caching turned off.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
			return View();
		}
	}
}
