/*
 * Extends the ASP.NET Core Identity user with an optional full name of at most 256 characters.
 */
using Microsoft.AspNetCore.Identity;
using System.ComponentModel.DataAnnotations;

namespace belmerel.Models.User;

public class ApplicationUser : IdentityUser
{
    [MaxLength(256)]
    public string? FullName { get; set; }
}
