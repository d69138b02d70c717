using belmerel.Repository.DefaultDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	[DbContext(typeof(DefaultDbContext))]
	partial class DefaultDbContextModelSnapshot : ModelSnapshot
	{
		/// <summary>
		/// Snapshot of the DefaultDbContext model; new DefaultDb migrations are worked out against
		/// it separately.
		/// </summary>
		protected override void BuildModel(ModelBuilder modelBuilder)
		{
		}
	}
}
