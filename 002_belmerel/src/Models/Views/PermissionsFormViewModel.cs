/*
 * Carries one role's id and name with a checkbox list of claims.
 */
namespace belmerel.Models.Views;

public class PermissionsFormViewModel
{
  public string? RoleID { get; set; }
  public string? RoleName { get; set; }
  public List<CheckBoxViewModel>? RoleClaims { get; set; }
}
