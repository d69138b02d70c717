/*
 * Entity Framework snapshot of the current model, which the tooling compares against when it
 * scaffolds the next migration.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations
{
	[DbContext(typeof(DbContext))]
	partial class DbContextModelSnapshot : ModelSnapshot
	{
		protected override void BuildModel(ModelBuilder modelBuilder)
		{
		}
	}
}
