/*
 * Lists user accounts and lets an administrator edit a user's name, email and phone. Index gathers
 * every user along with their role names. Edit loads one user into a UserViewModel for the edit
 * view. Update checks the model, confirms the user exists and that no other account uses the new
 * email, then saves through UserManager. Both Edit and Update report failures by putting the
 * exception message into TempData and redirecting: Edit back to the list, Update back to the edit
 * page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using belmerel.Models.Views;
using belmerel.Models.User;
using belmerel.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace belmerel.Controllers.Director
{
    /// <summary>
    /// Same Admin policy and Director route prefix as the other director controllers.
    /// </summary>
    [Authorize(Policy = "Admin")]
    [Route("Director")]
    public class UserController : Controller
    {
        private readonly ILogger<UserController> _logger;
        private readonly UserManager<ApplicationUser> _userManager;
        private readonly RoleManager<IdentityRole> _roleManager;

        public UserController(
            ILogger<UserController> logger,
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
        /// 사용자 리스트
        /// </summary>
        [HttpGet("User")]
        public async Task<IActionResult> Index()
        {
            var currentUser = await _userManager.GetUserAsync(User);
            var allUsers = await _userManager.Users.ToListAsync();

            var userViewModels = new List<UserViewModel>();
            // Roles are fetched per user, one call each, so building the list costs one extra
            // lookup per account.
            foreach (var user in allUsers)
            {
                var roles = await _userManager.GetRolesAsync(user);
                userViewModels.Add(new UserViewModel
                {
                    ID = user.Id,
                    Name = user.FullName,
                    Email = user.Email,
                    Roles = roles.ToList()
                });
            }

            return View("~/Views/Director/User/Index.cshtml", userViewModels);
        }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        [HttpGet("User/{userID}")]
        public async Task<IActionResult> Edit(string userID)
        {
            ApplicationUser user = new ApplicationUser();
            try
            {
                // An empty or null ID is rejected before any lookup. It goes through the same
                // catch as an unknown user, which sends the administrator back to the list.
                if (String.IsNullOrEmpty(userID))
                {
                    throw new Exception("유효하지 않은 사용자 ID입니다.");
                }

                user = await _userManager.FindByIdAsync(userID);
                if (user == null)
                {
                    throw new Exception("사용자 정보를 찾을 수 없습니다.");
                }
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                return RedirectToAction("Index");
            }

            // Roles are not loaded here, so the edit view receives only the contact fields.
            var viewModel = new UserViewModel
            {
                ID = user.Id,
                Name = user.FullName,
                Email = user.Email,
                Phone = user.PhoneNumber
            };

            return View("~/Views/Director/User/Edit.cshtml", viewModel);
        }

        /// <summary>
        /// 사용자 정보 수정
        /// </summary>
        [HttpPost("User")]
        public async Task<IActionResult> Update(UserViewModel request)
        {
            ApplicationUser user = new ApplicationUser();
            try
            {
                if (!ModelState.IsValid)
                {
                    throw new Exception("유효성 검사에 실패하였습니다.");
                }

                user = await _userManager.FindByIdAsync(request.ID);
                if (user == null)
                {
                    throw new Exception("사용자 정보를 찾을 수 없습니다.");
                }

                // Uniqueness is checked against every account except the one being edited. Keeping
                // your own email passes, while taking another account's email fails.
                var userExists = await _userManager.Users.AnyAsync(u => u.Email == request.Email && u.Id != request.ID);
                if (userExists)
                {
                    throw new Exception("이미 존재하는 이메일 주소입니다.");
                }

                // Fields are copied onto the loaded user only after every check has passed, so a
                // rejected request changes nothing before UpdateAsync.
                user.FullName = request.Name;
                user.Email = request.Email;
                user.NormalizedEmail = request.Email;
                user.PhoneNumber = request.Phone;

                var result = await _userManager.UpdateAsync(user);
                if (!result.Succeeded)
                {
                    // Identity's error descriptions are added to ModelState, while the thrown
                    // message is what reaches TempData.
                    foreach (var error in result.Errors)
                    {
                        ModelState.AddModelError(string.Empty, error.Description);
                    }
                    throw new Exception("사용자 정보를 업데이트하는 중 오류가 발생했습니다.");
                }
                TempData["SuccessMessage"] = "사용자 정보가 정상적으로 수정되었습니다.";
                // Success and failure both redirect to the edit page for the same ID, which
                // reloads the stored values.
                return RedirectToAction("Edit", new { userID = request.ID });
            }
            catch (Exception e)
            {
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                return RedirectToAction("Edit", new { userID = request.ID });
            }
        }
    }
}
