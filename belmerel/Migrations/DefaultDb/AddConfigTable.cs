/*
 * Migration that sets the database default character set to utf8mb4 and creates the Config
 * key-value table, with a unique index so each Key appears at most once; Down drops the table.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using belmerel.Repository.DefaultDb;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	/// <inheritdoc />
	public partial class AddConfigTable : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			migrationBuilder.AlterDatabase()
				.Annotation("MySql:CharSet", "utf8mb4");

			// CreatedAt is required and has no default, so every insert must supply it.
			migrationBuilder.CreateTable(
				name: "Config",
				columns: table => new
				{
					ID = table.Column<int>(type: "int", nullable: false)
						.Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
					Key = table.Column<string>(type: "varchar(255)", nullable: false)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Value = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					Description = table.Column<string>(type: "longtext", nullable: true)
						.Annotation("MySql:CharSet", "utf8mb4"),
					CreatedAt = table.Column<DateTime>(type: "datetime(6)", nullable: false)
				},
				constraints: table =>
				{
					table.PrimaryKey("PK_Config", x => x.ID);
				})
				.Annotation("MySql:CharSet", "utf8mb4");

			// Because of this unique index, saving an existing key again must update its row; a
			// second insert of the same Key fails.
			migrationBuilder.CreateIndex(
				name: "IX_Config_Key",
				table: "Config",
				column: "Key",
				unique: true);
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			migrationBuilder.DropTable(
				name: "Config");
		}
	}
}
