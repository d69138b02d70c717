/*
 * Lets an administrator view and change which Identity roles one user holds. Index loads the user
 * and every role, and marks each role as checked when the user already holds it. It then renders
 * the shared Attach view. Save reads the posted checkbox list and adds or removes only the roles
 * whose checked state differs from the user's current roles. It then redirects back to Index with
 * a success message.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using belmerel.Models.Views;
using belmerel.Models.User;
using belmerel.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;

namespace belmerel.Controllers.Director
{
    /// <summary>
    /// Every action here requires the Admin policy, and its route is prefixed with Director.
    /// </summary>
    [Authorize(Policy = "Admin")]
    [Route("Director")]
    public class AttachController : Controller
    {
        private readonly ILogger<AttachController> _logger;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly RoleManager<IdentityRole> _roleManager;
        private readonly string _ViewPath = "~/Views/Director/Attach.cshtml";

        public AttachController(
            ILogger<AttachController> logger,
            UserManager<ApplicationUser> userManager,
            RoleManager<IdentityRole> roleManager
        )
        {
            _logger = logger;
            _userManager = userManager;
            _roleManager = roleManager;
        }

        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        /// <summary>
        /// 사용자 역할 부여 화면
        /// </summary>
        /// <param name="userID">부여 할 사용자 ID</param>
        [HttpGet("Attach")]
        public async Task<IActionResult> Index(string userID)
        {
            // An unknown or missing user ID ends in 404 before any role is read.
            var user = await _userManager.FindByIdAsync(userID);
            if (user == null)
            {
                return NotFound();
            }

            var roles = await _roleManager.Roles.ToListAsync();
            // There is one checkbox per existing role, labelled with the role name. Save uses that
            // same name to add or remove the role, so it must come back unchanged in the post.
            var viewModel = new AttachViewModel
            {
                UserID = user.Id,
                Roles = roles.Select(role => new CheckBoxViewModel
                {
                    DisplayValue = role.Name,
                    IsSelected = _userManager.IsInRoleAsync(user, role.Name).Result
                }).ToList()
            };

            return View(_ViewPath, viewModel);
        }

        /// <summary>
        /// 사용자 역할 부여
        /// </summary>
        /// <param name="request"> 역할 부여 요청 모델</param>
        [HttpPost]
        public async Task<IActionResult> Save(AttachViewModel request)
        {
            // Invalid input re-renders the same view with the posted model, so the checkbox states
            // are kept.
            if (!ModelState.IsValid)
            {
                return View(_ViewPath, request);
            }

            var user = await _userManager.FindByIdAsync(request.UserID);
            if (user == null)
            {
                return NotFound();
            }

            var userRoles = await _userManager.GetRolesAsync(user);
            var selectedRoles = request.Roles;

            // 선택되지 않은 역할 제거
            foreach (var role in selectedRoles)
            {
                // Example: the user holds Admin and Editor, and the form posts Admin checked,
                // Editor unchecked and Viewer checked. Editor is removed here, Viewer is added
                // below, and Admin is left alone. Roles that are missing from the posted list are
                // never touched.
                if (userRoles.Any(r => r == role.DisplayValue) && !role.IsSelected)
                {
                    await _userManager.RemoveFromRoleAsync(user, role.DisplayValue);
                }

                if (!userRoles.Any(r => r == role.DisplayValue) && role.IsSelected)
                {
                    await _userManager.AddToRoleAsync(user, role.DisplayValue);
                }
            }

            string message = "역할이 정상적으로 적용되었습니다.";
            // TempData keeps the message across the redirect that follows.
            TempData["SuccessMessage"] = message;
            _logger.LogInformation(message);
            return RedirectToAction("index", "Attach", new { userID = request.UserID });
        }
    }
}
