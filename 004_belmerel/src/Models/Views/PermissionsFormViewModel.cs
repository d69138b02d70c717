/*
 * Carries one role and a checkbox for each claim when editing that role's permissions.
 */
namespace belmerel.Models.Views;

public class PermissionsFormViewModel
{
    public string RoleID { get; set; }
    
    public string RoleName { get; set; }
    
    public List<CheckBoxViewModel> RoleClaims { get; set; }
}
