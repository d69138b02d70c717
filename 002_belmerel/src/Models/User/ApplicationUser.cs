/*
 * Extends the Identity user with an optional full name of at most 256 characters.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Identity;

namespace belmerel.Models.User;

public class ApplicationUser : IdentityUser
{
  [MaxLength(256)]
  public string? FullName { get; set; }
}
