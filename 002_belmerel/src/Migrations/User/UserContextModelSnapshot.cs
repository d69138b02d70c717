using belmerel.Repository.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations.User
{
	[DbContext(typeof(UserContext))]
	partial class UserContextModelSnapshot : ModelSnapshot
	{
		/// <summary>
		/// Snapshot of the UserContext model; the next User migration is worked out against it.
		/// </summary>
		protected override void BuildModel(ModelBuilder modelBuilder)
		{
		}
	}
}
