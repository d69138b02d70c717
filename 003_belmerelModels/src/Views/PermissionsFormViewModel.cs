/*
 * Edits a role's claims as checkboxes, identified by role ID and name.
 */
namespace belmerel.Models.Views;

public class PermissionsFormViewModel
{
    public string RoleID { get; set; } = null!;

    public string RoleName { get; set; } = null!;

    public List<CheckBoxViewModel> RoleClaims { get; set; } = null!;
}
