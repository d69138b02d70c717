/*
 * Carries one user's id, name, email and a checkbox list of roles.
 */
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views;

public class AttachViewModel
{
  public string? UserID { get; set; }
  public string? UserName { get; set; }
  public string? UserEmail { get; set; }
  public List<CheckBoxViewModel>? Roles { get; set; }
}
