/*
 * Role create/edit form; Name is required and at most 256 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.Views;

public class RoleFormViewModel
{
    [Required]
    [StringLength(256)]
    public string Name { get; set; } = string.Empty;
}
