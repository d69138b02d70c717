using belmerel.Models.User;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Repository.User
{
	/// <summary>
	/// ASP.NET Core Identity's users, roles and claims.
	/// </summary>
	public class UserContext(DbContextOptions<UserContext> options) : IdentityDbContext<ApplicationUser>(options)
	{
	}
}
