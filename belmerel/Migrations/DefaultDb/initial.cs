/*
 * First migration of the site database: it creates the BannerPosition, Document, Popup and
 * BannerItem tables, each with an auto-increment ID, an IsActive flag and nullable CreatedAt and
 * UpdatedAt. Banner positions and documents are identified by a unique Code of up to 30
 * characters, and each BannerItem belongs to one position through PositionID. BannerPosition is
 * created before BannerItem because of that foreign key, and Down drops BannerItem first and
 * BannerPosition last.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using belmerel.Repository.DefaultDb;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class initial : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Positions hold only a code, a subject and the active flag; the banners themselves
			// live in BannerItem.
			migrationBuilder.CreateTable(
				name: "BannerPosition",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					Code = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Subject = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					// Every table in this migration uses the auto-increment int ID as its only
					// primary key column.
					table.PrimaryKey("PK_BannerPosition", x => x.ID);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// Unique, so two positions can never share a Code.
			migrationBuilder.CreateIndex(
				name: "IX_BannerPosition_Code",
				table: "BannerPosition",
				column: "Code",
				unique: true);

			// IsActive gets its own index here and on Document, Popup and BannerItem.
			migrationBuilder.CreateIndex(
				name: "IX_BannerPosition_IsActive",
				table: "BannerPosition",
				column: "IsActive");

			// Document has a Views counter but no Order column, and its Subject is limited to 120
			// characters, shorter than the 255 used by the other tables.
			migrationBuilder.CreateTable(
				name: "Document",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					Code = table.Column<string>(type: "varchar(30)", maxLength: 30, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Subject = table.Column<string>(type: "varchar(120)", maxLength: 120, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Content = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					Views = table.Column<int>(type: "int", nullable: false),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_Document", x => x.ID);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// Like positions, each document Code is unique.
			migrationBuilder.CreateIndex(
				name: "IX_Document_Code",
				table: "Document",
				column: "Code",
				unique: true);

			migrationBuilder.CreateIndex(
				name: "IX_Document_IsActive",
				table: "Document",
				column: "IsActive");

			// Popup has no Code and no foreign key; its optional StartAt and EndAt and its Order
			// are stored as given, and only IsActive is indexed.
			migrationBuilder.CreateTable(
				name: "Popup",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					Subject = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					StartAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					EndAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					Order = table.Column<int>(type: "int", nullable: false),
					Content = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Link = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					Views = table.Column<int>(type: "int", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_Popup", x => x.ID);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			migrationBuilder.CreateIndex(
				name: "IX_Popup_IsActive",
				table: "Popup",
				column: "IsActive");

			// BannerItem stores an optional Image path of up to 1024 characters, required integer
			// Width and Height, an optional StartAt and EndAt window, a Link, an Order and a Views
			// counter.
			migrationBuilder.CreateTable(
				name: "BannerItem",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					PositionID = table.Column<int>(type: "int", nullable: false),
					Subject = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Image = table.Column<string>(type: "varchar(1024)", maxLength: 1024, nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Width = table.Column<int>(type: "int", nullable: false),
					Height = table.Column<int>(type: "int", nullable: false),
					StartAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					EndAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					Link = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Order = table.Column<int>(type: "int", nullable: false),
					IsActive = table.Column<bool>(type: "tinyint(1)", nullable: false),
					Views = table.Column<int>(type: "int", nullable: false),
					UpdatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: true)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_BannerItem", x => x.ID);
					// Cascade: deleting a position at the database also deletes its banners, so
					// any rule that keeps positions which still have banners has to be checked
					// before the delete is issued.
					table.ForeignKey(
						name: "FK_BannerItem_BannerPosition_PositionID",
						column: x => x.PositionID,
						principalTable: "BannerPosition",
						principalColumn: "ID",
						onDelete: ReferentialAction.Cascade);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// Three separate single-column indexes, on IsActive, Order and PositionID, rather than
			// one composite index.
			migrationBuilder.CreateIndex(
				name: "IX_BannerItem_IsActive",
				table: "BannerItem",
				column: "IsActive");

			migrationBuilder.CreateIndex(
				name: "IX_BannerItem_Order",
				table: "BannerItem",
				column: "Order");

			migrationBuilder.CreateIndex(
				name: "IX_BannerItem_PositionID",
				table: "BannerItem",
				column: "PositionID");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// BannerItem is dropped first because its foreign key refers to BannerPosition;
			// Document and Popup have no links and may go in any order.
			migrationBuilder.DropTable(
				name: "BannerItem");

			migrationBuilder.DropTable(
				name: "Document");

			migrationBuilder.DropTable(
				name: "Popup");

			migrationBuilder.DropTable(
				name: "BannerPosition");
		}
	}
}
