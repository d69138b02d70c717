/*
 * Migration adding a Views count to FaqItem.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using belmerel.Repository.DefaultDb;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class UpdateFields : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Not nullable, so existing rows are filled with the default 0.
			migrationBuilder.AddColumn<int>(
				name: "Views",
				table: "FaqItem",
				type: "int",
				nullable: false,
				defaultValue: 0);
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Down removes the column and every stored count.
			migrationBuilder.DropColumn(
				name: "Views",
				table: "FaqItem");
		}
	}
}
