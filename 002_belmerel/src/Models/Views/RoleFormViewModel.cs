/*
 * Role name input; Required rejects empty text and StringLength caps it at 256.
 */
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views;

public class RoleFormViewModel
{
  [Required]
  [StringLength(256)]
  public string? Name { get; set; }
}
