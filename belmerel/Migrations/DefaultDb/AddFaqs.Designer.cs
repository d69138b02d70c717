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
	[Migration("20250117130258_AddFaqs")]
	partial class AddFaqs
	{
		/// <inheritdoc />
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
		}
	}
}
