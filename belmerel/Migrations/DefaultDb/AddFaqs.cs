/*
 * Migration that adds FAQ storage: FaqCategory rows with a unique short Code, and FaqItem rows
 * that each belong to one category through CategoryID. The category table is created first because
 * FaqItem's foreign key refers to it, and Down drops the tables in the opposite order. Both tables
 * carry indexed Order and IsActive columns and nullable CreatedAt and UpdatedAt.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using belmerel.Repository.DefaultDb;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class AddFaqs : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			migrationBuilder.CreateTable(
				name: "FaqCategory",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					Code = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Subject = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Content = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Order = table.Column<int>(type: "int", nullable: false),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_FaqCategory", x => x.ID);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// Unique: the database rejects a second category with the same Code.
			migrationBuilder.CreateIndex(
				name: "IX_FaqCategory_Code",
				table: "FaqCategory",
				column: "Code",
				unique: true);

			// Not unique, so several categories may share an Order value.
			migrationBuilder.CreateIndex(
				name: "IX_FaqCategory_Order",
				table: "FaqCategory",
				column: "Order");

			// Question is required and at most 255 characters; Answer may be null.
			migrationBuilder.CreateTable(
				name: "FaqItem",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					CategoryID = table.Column<int>(type: "int", nullable: false),
					Question = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Answer = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Order = table.Column<int>(type: "int", nullable: false),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_FaqItem", x => x.ID);
					// Cascade: deleting a category also deletes every FaqItem that points to it.
					table.ForeignKey(
						name: "FK_FaqItem_FaqCategory_CategoryID",
						column: x => x.CategoryID,
						principalTable: "FaqCategory",
						principalColumn: "ID",
						onDelete: ReferentialAction.Cascade);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// CategoryID must name an existing category, and this index covers it for lookups of a
			// category's items.
			migrationBuilder.CreateIndex(
				name: "IX_FaqItem_CategoryID",
				table: "FaqItem",
				column: "CategoryID");

			// IsActive, stored as tinyint(1), gets its own index.
			migrationBuilder.CreateIndex(
				name: "IX_FaqItem_IsActive",
				table: "FaqItem",
				column: "IsActive");

			// As with categories, Order is indexed but not unique.
			migrationBuilder.CreateIndex(
				name: "IX_FaqItem_Order",
				table: "FaqItem",
				column: "Order");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// FaqItem goes first because its foreign key would block dropping FaqCategory while it
			// exists.
			migrationBuilder.DropTable(
				name: "FaqItem");

			migrationBuilder.DropTable(
				name: "FaqCategory");
		}
	}
}
