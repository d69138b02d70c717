using belmerel.Repository.DefaultDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	[DbContext(typeof(DefaultDbContext))]
	[Migration("20250117140508_SyncWithExistingDb")]
	partial class SyncWithExistingDb
	{
		/// <inheritdoc />
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
		}
	}
}
