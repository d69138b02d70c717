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
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
		}
	}
}
