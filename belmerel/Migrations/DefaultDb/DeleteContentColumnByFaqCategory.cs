/*
 * Migration removing the Content column from FaqCategory.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using belmerel.Repository.DefaultDb;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class DeleteContentColumnByFaqCategory : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Up discards all stored category content.
			migrationBuilder.DropColumn(
				name: "Content",
				table: "FaqCategory");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Down restores the column as nullable longtext, but the dropped text is gone, so
			// every row comes back with NULL.
			migrationBuilder.AddColumn<string>(
				name: "Content",
				table: "FaqCategory",
				type: "longtext",
				nullable: true)
				.Annotation("MySql:CharSet", "utf8mb4");
		}
	}
}
