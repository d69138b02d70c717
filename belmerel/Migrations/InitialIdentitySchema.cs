using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace belmerel.Migrations
{
	/// <inheritdoc />
	public partial class InitialIdentitySchema : Migration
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
