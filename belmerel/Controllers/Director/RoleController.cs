/*
 * Manages Identity roles and the permission claims attached to them. Index lists every role with
 * how many claims it holds. Add validates the posted name and creates a new role. The two
 * ManagePermissions actions show every string from Permissions.GeneratePermissions as a checkbox,
 * then replace the role's claims with the checked ones. Successful writes redirect back to the
 * listing or the form and carry a message in TempData.
 */
using System;
using System.Collections.Generic;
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
using System.Security.Claims;
using System.Linq;

namespace belmerel.Controllers.Director
{
    [Authorize(Policy = "Admin")]
    [Route("Director")]
    public class RoleController : Controller
    {
        private readonly ILogger<RoleController> _logger;
        private readonly RoleManager<IdentityRole> _roleManager;
        private readonly string _RoleViewPath = "~/Views/Director/Role.cshtml";
        private readonly string _PermissionViewPath = "~/Views/Director/Permission.cshtml";

        public RoleController(
            ILogger<RoleController> logger,
            RoleManager<IdentityRole> roleManager
        )
        {
            _logger = logger;
            _roleManager = roleManager;
        }

        /// <summary>
        /// Renders the error view with the current activity ID, or the request trace ID when there
        /// is no activity. The response is marked as not cacheable.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View(new ErrorViewModel { RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier });
        }

        /// <summary>
        /// 사용자 역할 리스트
        /// </summary>
        [HttpGet("Role")]
        public async Task<IActionResult> Index()
        {
            var roles = await _roleManager.Roles.ToListAsync();
            // The counts are keyed by role name, so the view looks them up by name. An empty role
            // table leaves the dictionary empty.
            var roleClaimsCount = new Dictionary<string, int>();
            if (roles.Count > 0)
            {
                foreach (var role in roles)
                {
                    var claims = await _roleManager.GetClaimsAsync(role);
                    roleClaimsCount[role.Name] = claims.Count;
                }
            }
            ViewBag.RoleClaimsCount = roleClaimsCount;

            return View(_RoleViewPath, roles);
        }

        /// <summary>
        /// 사용자 역할 추가
        /// </summary>
        /// <param name="name">추가할 역할 이름</param>
        [HttpPost("Role")]
        public async Task<IActionResult> Add([FromForm(Name = "role_name")] string name)
        {
            // Each rejection is raised as an exception, so one catch block handles every failure
            // path.
            try
            {
                if (string.IsNullOrWhiteSpace(name))
                {
                    ModelState.AddModelError("Role:", "역할 이름은 필수입니다.");
                }
                else if (name.Length > 256)
                {
                    // The 256-character limit is checked on the raw input, before trimming.
                    ModelState.AddModelError("Role:", "역할 이름은 256자를 초과할 수 없습니다.");
                }

                if (!ModelState.IsValid)
                {
                    throw new Exception("역할 추가에 실패하였습니다.");
                }

                // The existence check and the create both use the trimmed name, so " Admin "
                // counts as a duplicate of "Admin".
                if (await _roleManager.RoleExistsAsync(name.Trim()))
                {
                    ModelState.AddModelError("Role:", $"{name} 은 이미 존재합니다.");
                    throw new Exception("역할 중복 오류");
                }
            }
            catch (Exception e)
            {
                // A rejection re-renders the role view instead of redirecting, so the model errors
                // added above still reach it. The role list must be reloaded because the view
                // takes it as its model.
                var roles = await _roleManager.Roles.ToListAsync();
                _logger.LogError(e, e.Message);
                TempData["ErrorMessages"] = e.Message;
                return View(_RoleViewPath, roles);
            }
            // This is reached only when no error was recorded and no role with the trimmed name
            // exists.
            await _roleManager.CreateAsync(new IdentityRole(name.Trim()));

            string message = $"{name}이 정상적으로 추가되었습니다.";
            TempData["SuccessMessage"] = message;
            _logger.LogInformation(message);
            return RedirectToAction("index", "Role");
        }

        /// <summary>
        /// 부여된 권한 리스트
        /// </summary>
        /// <param name="roleID">역할ID</param>
        [HttpGet("ManagePermissions")]
        public async Task<IActionResult> ManagePermissions(string roleID)
        {
            var role = await _roleManager.FindByIdAsync(roleID);
            if (role == null)
            {
                return NotFound();
            }

            // Only claim values are compared. A claim of any type whose value equals a generated
            // permission string counts as granted.
            var roleClaims = _roleManager.GetClaimsAsync(role).Result.Select(c => c.Value).ToList();
            // The permission catalogue is rebuilt from the menu data on every request. Claims
            // whose values are no longer generated do not appear in the form.
            var allClaims = Permissions.GeneratePermissions();
            var allPermissions = allClaims
            .Select(p => new CheckBoxViewModel
            {
                DisplayValue = p,
                IsSelected = roleClaims.Contains(p)
            })
            .ToList();

            var viewModel = new PermissionsFormViewModel
            {
                RoleID = roleID,
                RoleName = role.Name,
                RoleClaims = allPermissions,
            };

            return View(_PermissionViewPath, viewModel);
        }

        /// <summary>
        /// 권한 부여
        /// </summary>
        [HttpPost("ManagePermissions")]
        public async Task<IActionResult> ManagePermissions(PermissionsFormViewModel request)
        {
            var role = await _roleManager.FindByIdAsync(request.RoleID);
            if (role == null)
            {
                return NotFound();
            }

            // The role's claims are cleared first and then rebuilt from the checked boxes, so the
            // posted form defines the complete set. An entry missing from the post ends up
            // revoked, and claims of every other type are removed as well.
            var roleClaims = await _roleManager.GetClaimsAsync(role);
            foreach (var claim in roleClaims)
            {
                await _roleManager.RemoveClaimAsync(role, claim);
            }

            var selectedClaims = request.RoleClaims.Where(c => c.IsSelected).ToList();
            foreach (var claim in selectedClaims)
            {
                // Each granted permission is stored with the claim type Permission and the
                // menu-derived string as its value.
                await _roleManager.AddClaimAsync(role, new Claim("Permission", claim.DisplayValue));
            }

            string message = "권한이 정상적으로 적용되었습니다.";
            TempData["SuccessMessage"] = message;
            _logger.LogInformation(message);
            return RedirectToAction("ManagePermissions", "Role", new { roleID = request.RoleID });
        }
    }
}
