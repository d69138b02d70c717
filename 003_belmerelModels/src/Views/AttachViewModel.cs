/*
 * Form model pairing a user's identity fields with selectable role checkboxes.
 */
namespace belmerel.Models.Views;

public class AttachViewModel
{
    public string UserID { get; set; }

    public string UserName { get; set; }

    public string UserEmail { get; set; }

    public List<CheckBoxViewModel> Roles { get; set; }
}
