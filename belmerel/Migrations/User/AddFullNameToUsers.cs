/*
 * Migration adding an optional FullName of up to 256 characters to the user table.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace belmerel.Migrations.User
{
	/// <inheritdoc />
	public partial class AddFullNameToUsers : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Nullable, so existing users stay valid and get NULL.
			migrationBuilder.AddColumn<string>(
				name: "FullName",
				table: "AspNetUsers",
				type: "varchar(256)",
				maxLength: 256,
				nullable: true)
				.Annotation("MySql:CharSet", "utf8mb4");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Down discards every stored full name.
			migrationBuilder.DropColumn(
				name: "FullName",
				table: "AspNetUsers");
		}
	}
}
