/*
 * Pairs a role's ID and name with its claims, shown as checkbox entries.
 */
using System.Collections.Generic;

namespace belmerel.Models.Views;

public class PermissionsFormViewModel
{
    public string? RoleID { get; set; }
    public string? RoleName { get; set; }
    public List<CheckBoxViewModel>? RoleClaims { get; set; }
}
