/*
 * Accepts a role name, which is required and at most 256 characters long.
 */
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views;

public class RoleFormViewModel
{
    [Required]
    [StringLength(256)]
    public string Name { get; set; }
}
