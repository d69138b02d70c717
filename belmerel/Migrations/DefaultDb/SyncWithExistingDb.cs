using Microsoft.EntityFrameworkCore.Metadata;
using belmerel.Repository.DefaultDb;
using Microsoft.EntityFrameworkCore.Migrations;
using System.Reflection.Metadata;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class SyncWithExistingDb : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
		}
	}
}
