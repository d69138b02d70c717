using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations
{
	[DbContext(typeof(DbContext))]
	[Migration("20250109071240_InitialIdentitySchema")]
	partial class InitialIdentitySchema
	{
		/// <inheritdoc />
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
		}
	}
}
