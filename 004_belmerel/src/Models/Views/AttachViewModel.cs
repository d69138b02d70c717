/*
 * Carries one user's identity and a checkbox for each role when assigning roles.
 */
namespace belmerel.Models.Views;

public class AttachViewModel
{
    public string UserID { get; set; }

    public string UserName { get; set; }

    public string UserEmail { get; set; }
    
    public List<CheckBoxViewModel> Roles { get; set; }
}
