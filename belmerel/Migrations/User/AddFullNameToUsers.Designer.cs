using belmerel.Repository.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations.User
{
	[DbContext(typeof(UserContext))]
	[Migration("20250115122521_AddFullNameToUsers")]
	partial class AddFullNameToUsers
	{
		/// <inheritdoc />
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
		}
	}
}
