using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Identity;

namespace belmerel.Models.User;

// Add profile data for application users by adding properties to the ApplicationUser class
public class ApplicationUser : IdentityUser
{
    /// <summary>
    /// Optional display name, at most 256 characters.
    /// </summary>
    [MaxLength(256)]
    public string? FullName { get; set; }
}
