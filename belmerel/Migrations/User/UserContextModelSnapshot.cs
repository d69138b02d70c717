/*
 * Describes the ASP.NET Core Identity schema that UserContext maps to MySQL: roles, role claims,
 * user claims, external logins, user-role links, user tokens and the ApplicationUser table. The
 * entity blocks come first and give columns, keys and indexes. Five later blocks reopen the claim,
 * login, role-link and token entities to tie them to AspNetRoles or AspNetUsers. Entity Framework
 * compares the current UserContext model with this one when a migration is added, so the two must
 * stay in step.
 */
using belmerel.Repository.User;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations.User
{
	[DbContext(typeof(UserContext))]
	partial class UserContextModelSnapshot : ModelSnapshot
	{
		/// <summary>
		/// Snapshot of the UserContext model; the next User migration is worked out against it.
		/// </summary>
		protected override void BuildModel(ModelBuilder modelBuilder)
		{
#pragma warning disable 612, 618
			modelBuilder
				.HasAnnotation("ProductVersion", "9.0.22")
				.HasAnnotation("Relational:MaxIdentifierLength", 64);

			MySqlModelBuilderExtensions.AutoIncrementColumns(modelBuilder);

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRole", b =>
				{
					// The role Id is a string key with no value generation, so the application
					// supplies it before insert, not the database.
					b.Property<string>("Id")
						.HasColumnType("varchar(255)");

					// As a concurrency token, the stored ConcurrencyStamp is added to the WHERE
					// clause of updates and deletes, so saving a stale copy matches no row and
					// throws DbUpdateConcurrencyException.
					b.Property<string>("ConcurrencyStamp")
						.IsConcurrencyToken()
						.HasColumnType("longtext");

					b.Property<string>("Name")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.Property<string>("NormalizedName")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.HasKey("Id");

					// Roles are looked up by NormalizedName, and the unique RoleNameIndex stops
					// two roles from normalizing to the same name.
					b.HasIndex("NormalizedName")
						.IsUnique()
						.HasDatabaseName("RoleNameIndex");

					// Passing (string)null as the schema puts the table in the connection's
					// default database.
					b.ToTable("AspNetRoles", (string)null);
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("Id"));

					b.Property<string>("ClaimType")
						.HasColumnType("longtext");

					b.Property<string>("ClaimValue")
						.HasColumnType("longtext");

					// RoleId has the same varchar(255) type as AspNetRoles.Id so it can act as the
					// foreign key declared further down.
					b.Property<string>("RoleId")
						.IsRequired()
						.HasColumnType("varchar(255)");

					b.HasKey("Id");

					b.HasIndex("RoleId");

					b.ToTable("AspNetRoleClaims", (string)null);
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("Id"));

					b.Property<string>("ClaimType")
						.HasColumnType("longtext");

					b.Property<string>("ClaimValue")
						.HasColumnType("longtext");

					b.Property<string>("UserId")
						.IsRequired()
						.HasColumnType("varchar(255)");

					b.HasKey("Id");

					b.HasIndex("UserId");

					b.ToTable("AspNetUserClaims", (string)null);
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
				{
					// LoginProvider and ProviderKey are capped at 128 characters and together form
					// the primary key, so one external account can map to only one user.
					b.Property<string>("LoginProvider")
						.HasMaxLength(128)
						.HasColumnType("varchar(128)");

					b.Property<string>("ProviderKey")
						.HasMaxLength(128)
						.HasColumnType("varchar(128)");

					b.Property<string>("ProviderDisplayName")
						.HasColumnType("longtext");

					b.Property<string>("UserId")
						.IsRequired()
						.HasColumnType("varchar(255)");

					b.HasKey("LoginProvider", "ProviderKey");

					b.HasIndex("UserId");

					b.ToTable("AspNetUserLogins", (string)null);
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
				{
					b.Property<string>("UserId")
						.HasColumnType("varchar(255)");

					b.Property<string>("RoleId")
						.HasColumnType("varchar(255)");

					// UserId and RoleId together make up the whole key, so a user can hold a given
					// role only once. The extra RoleId index serves lookups by role, and lookups
					// by UserId use the key's leading column.
					b.HasKey("UserId", "RoleId");

					b.HasIndex("RoleId");

					b.ToTable("AspNetUserRoles", (string)null);
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
				{
					b.Property<string>("UserId")
						.HasColumnType("varchar(255)");

					b.Property<string>("LoginProvider")
						.HasMaxLength(128)
						.HasColumnType("varchar(128)");

					b.Property<string>("Name")
						.HasMaxLength(128)
						.HasColumnType("varchar(128)");

					b.Property<string>("Value")
						.HasColumnType("longtext");

					// A token is identified by user, provider and name together, and because
					// UserId leads this key, the table has no separate UserId index.
					b.HasKey("UserId", "LoginProvider", "Name");

					b.ToTable("AspNetUserTokens", (string)null);
				});

			modelBuilder.Entity("belmerel.Models.User.ApplicationUser", b =>
				{
					b.Property<string>("Id")
						.HasColumnType("varchar(255)");

					b.Property<int>("AccessFailedCount")
						.HasColumnType("int");

					b.Property<string>("ConcurrencyStamp")
						.IsConcurrencyToken()
						.HasColumnType("longtext");

					b.Property<string>("Email")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.Property<bool>("EmailConfirmed")
						.HasColumnType("tinyint(1)");

					// FullName is a column the standard Identity user does not have, capped at 256
					// characters like the name and email columns.
					b.Property<string>("FullName")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.Property<bool>("LockoutEnabled")
						.HasColumnType("tinyint(1)");

					b.Property<DateTimeOffset?>("LockoutEnd")
						.HasColumnType("datetime(6)");

					b.Property<string>("NormalizedEmail")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.Property<string>("NormalizedUserName")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.Property<string>("PasswordHash")
						.HasColumnType("longtext");

					b.Property<string>("PhoneNumber")
						.HasColumnType("longtext");

					b.Property<bool>("PhoneNumberConfirmed")
						.HasColumnType("tinyint(1)");

					b.Property<string>("SecurityStamp")
						.HasColumnType("longtext");

					b.Property<bool>("TwoFactorEnabled")
						.HasColumnType("tinyint(1)");

					b.Property<string>("UserName")
						.HasMaxLength(256)
						.HasColumnType("varchar(256)");

					b.HasKey("Id");

					// EmailIndex is not unique, so the schema lets two users share a normalized
					// email, while the unique UserNameIndex below stops user names from repeating.
					b.HasIndex("NormalizedEmail")
						.HasDatabaseName("EmailIndex");

					b.HasIndex("NormalizedUserName")
						.IsUnique()
						.HasDatabaseName("UserNameIndex");

					b.ToTable("AspNetUsers", (string)null);
				});

			// The remaining blocks tie each claim, login, role link and token to its owner, and
			// with Cascade, deleting a role or user also deletes the rows that point to it.
			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityRoleClaim<string>", b =>
				{
					// The null navigation name means IdentityRole has no property listing its
					// claims; the link exists only through RoleId.
					b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
						.WithMany()
						.HasForeignKey("RoleId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserClaim<string>", b =>
				{
					b.HasOne("belmerel.Models.User.ApplicationUser", null)
						.WithMany()
						.HasForeignKey("UserId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserLogin<string>", b =>
				{
					b.HasOne("belmerel.Models.User.ApplicationUser", null)
						.WithMany()
						.HasForeignKey("UserId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserRole<string>", b =>
				{
					b.HasOne("Microsoft.AspNetCore.Identity.IdentityRole", null)
						.WithMany()
						.HasForeignKey("RoleId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					// A user-role row has two required parents, so deleting either the user or the
					// role removes the link.
					b.HasOne("belmerel.Models.User.ApplicationUser", null)
						.WithMany()
						.HasForeignKey("UserId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});

			modelBuilder.Entity("Microsoft.AspNetCore.Identity.IdentityUserToken<string>", b =>
				{
					b.HasOne("belmerel.Models.User.ApplicationUser", null)
						.WithMany()
						.HasForeignKey("UserId")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();
				});
#pragma warning restore 612, 618
		}
	}
}
