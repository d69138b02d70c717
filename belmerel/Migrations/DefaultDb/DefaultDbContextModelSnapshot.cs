/*
 * Describes, in code, the MySQL model that DefaultDbContext maps to: seven tables (Config,
 * BannerItem, BannerPosition, Document, FaqCategory, FaqItem, Popup) with their column types, keys
 * and indexes, and the two parent-child links between them. BuildModel first declares each
 * entity's columns, keys and indexes. Later blocks then reopen BannerItem and FaqItem to add their
 * foreign keys, and the last blocks name the collection navigations on BannerPosition and
 * FaqCategory. Entity Framework compares this model with the one built from the current context
 * when a migration is added, so any edit here changes what the next migration contains.
 */
using belmerel.Repository.DefaultDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace belmerel.Migrations.DefaultDb
{
	[DbContext(typeof(DefaultDbContext))]
	partial class DefaultDbContextModelSnapshot : ModelSnapshot
	{
		/// <summary>
		/// Snapshot of the DefaultDbContext model; new DefaultDb migrations are worked out against
		/// it separately.
		/// </summary>
		protected override void BuildModel(ModelBuilder modelBuilder)
		{
#pragma warning disable 612, 618
			// Records 64 as the longest identifier the database accepts, which is MySQL's limit;
			// EF shortens generated key and index names to fit it.
			modelBuilder
				.HasAnnotation("ProductVersion", "9.0.22")
				.HasAnnotation("Relational:MaxIdentifierLength", 64);

			// Makes integer key columns use MySQL AUTO_INCREMENT by default; each ID below also
			// opts in explicitly through UseMySqlIdentityColumn.
			MySqlModelBuilderExtensions.AutoIncrementColumns(modelBuilder);

			// Config is a key and value table. Key is varchar(255) rather than longtext so MySQL
			// can put the unique index on it; Value and Description may be null.
			modelBuilder.Entity("belmerel.Models.Config", b =>
				{
					// ValueGeneratedOnAdd leaves ID to the database on insert, and EF reads the
					// new number back into the tracked entity.
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					// Unlike the page tables, CreatedAt here is a non-nullable DateTime, so the
					// column is NOT NULL; datetime(6) keeps microseconds.
					b.Property<DateTime>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<string>("Description")
						.HasColumnType("longtext");

					b.Property<string>("Key")
						.IsRequired()
						.HasColumnType("varchar(255)");

					b.Property<string>("Value")
						.HasColumnType("longtext");

					b.HasKey("ID");

					b.HasIndex("Key")
						.IsUnique();

					b.ToTable("Config");
				});

			// Each BannerItem row belongs to one BannerPosition through PositionID. StartAt and
			// EndAt are nullable, while Width, Height, Order and Views are required ints.
			modelBuilder.Entity("belmerel.Models.Page.Banner.BannerItem", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<DateTime?>("EndAt")
						.HasColumnType("datetime(6)");

					b.Property<int>("Height")
						.HasColumnType("int");

					// Image allows up to 1024 characters, wider than the 255 allowed for Link and
					// Subject.
					b.Property<string>("Image")
						.HasMaxLength(1024)
						.HasColumnType("varchar(1024)");

					// A bool maps to tinyint(1), MySQL's usual boolean column, so IsActive stores
					// 0 or 1.
					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<string>("Link")
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<int>("Order")
						.HasColumnType("int");

					b.Property<int>("PositionID")
						.HasColumnType("int");

					b.Property<DateTime?>("StartAt")
						.HasColumnType("datetime(6)");

					b.Property<string>("Subject")
						.IsRequired()
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.Property<int>("Views")
						.HasColumnType("int");

					b.Property<int>("Width")
						.HasColumnType("int");

					b.HasKey("ID");

					// This unnamed index backs the PositionID foreign key, and EF names it by
					// convention as IX_BannerItem_PositionID.
					b.HasIndex("PositionID");

					// The named IsActive and Order indexes are not unique, so many banners may
					// share a flag value or an order number.
					b.HasIndex(new[] { "IsActive" }, "IX_BannerItem_IsActive");

					b.HasIndex(new[] { "Order" }, "IX_BannerItem_Order");

					b.ToTable("BannerItem");
				});

			modelBuilder.Entity("belmerel.Models.Page.Banner.BannerPosition", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					// Code is required, at most 30 characters, and unique through
					// IX_BannerPosition_Code, so inserting a second position with the same code
					// fails in the database.
					b.Property<string>("Code")
						.IsRequired()
						.HasMaxLength(30)
						.HasColumnType("varchar(30)");

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<string>("Subject")
						.IsRequired()
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.HasKey("ID");

					b.HasIndex(new[] { "Code" }, "IX_BannerPosition_Code")
						.IsUnique();

					b.HasIndex(new[] { "IsActive" }, "IX_BannerPosition_IsActive");

					b.ToTable("BannerPosition");
				});

			// Document has the same unique 30-character Code, but Subject is capped at 120
			// characters instead of 255, and the body is kept in longtext Content.
			modelBuilder.Entity("belmerel.Models.Page.Document", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					b.Property<string>("Code")
						.IsRequired()
						.HasMaxLength(30)
						.HasColumnType("varchar(30)");

					b.Property<string>("Content")
						.HasColumnType("longtext");

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<string>("Subject")
						.IsRequired()
						.HasMaxLength(120)
						.HasColumnType("varchar(120)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.Property<int>("Views")
						.HasColumnType("int");

					b.HasKey("ID");

					b.HasIndex(new[] { "Code" }, "IX_Document_Code")
						.IsUnique();

					b.HasIndex(new[] { "IsActive" }, "IX_Document_IsActive");

					b.ToTable("Document");
				});

			// FaqCategory combines a unique Code with a non-unique Order index, so categories are
			// looked up by code and sorted by Order.
			modelBuilder.Entity("belmerel.Models.Page.Faq.FaqCategory", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					b.Property<string>("Code")
						.IsRequired()
						.HasMaxLength(30)
						.HasColumnType("varchar(30)");

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<int>("Order")
						.HasColumnType("int");

					b.Property<string>("Subject")
						.IsRequired()
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.HasKey("ID");

					b.HasIndex(new[] { "Code" }, "IX_FaqCategory_Code")
						.IsUnique();

					b.HasIndex(new[] { "Order" }, "IX_FaqCategory_Order");

					b.ToTable("FaqCategory");
				});

			modelBuilder.Entity("belmerel.Models.Page.Faq.FaqItem", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					b.Property<string>("Answer")
						.HasColumnType("longtext");

					// CategoryID is a non-nullable int, so every FAQ item must name a category;
					// the relationship further down makes it the foreign key.
					b.Property<int>("CategoryID")
						.HasColumnType("int");

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<int>("Order")
						.HasColumnType("int");

					b.Property<string>("Question")
						.IsRequired()
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.Property<int>("Views")
						.HasColumnType("int");

					b.HasKey("ID");

					b.HasIndex("CategoryID");

					b.HasIndex(new[] { "IsActive" }, "IX_FaqItem_IsActive");

					b.HasIndex(new[] { "Order" }, "IX_FaqItem_Order");

					b.ToTable("FaqItem");
				});

			// Popup has no foreign key. StartAt and EndAt are nullable, and IsActive is its only
			// index.
			modelBuilder.Entity("belmerel.Models.Page.Popup", b =>
				{
					b.Property<int>("ID")
						.ValueGeneratedOnAdd()
						.HasColumnType("int");

					MySqlPropertyBuilderExtensions.UseMySqlIdentityColumn(b.Property<int>("ID"));

					b.Property<string>("Content")
						.HasColumnType("longtext");

					b.Property<DateTime?>("CreatedAt")
						.HasColumnType("datetime(6)");

					b.Property<DateTime?>("EndAt")
						.HasColumnType("datetime(6)");

					b.Property<bool>("IsActive")
						.HasColumnType("tinyint(1)");

					b.Property<string>("Link")
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<int>("Order")
						.HasColumnType("int");

					b.Property<DateTime?>("StartAt")
						.HasColumnType("datetime(6)");

					b.Property<string>("Subject")
						.IsRequired()
						.HasMaxLength(255)
						.HasColumnType("varchar(255)");

					b.Property<DateTime?>("UpdatedAt")
						.HasColumnType("datetime(6)");

					b.Property<int>("Views")
						.HasColumnType("int");

					b.HasKey("ID");

					b.HasIndex(new[] { "IsActive" }, "IX_Popup_IsActive");

					b.ToTable("Popup");
				});

			// The relationship is added in a second BannerItem block, after every entity type has
			// been declared: each BannerItem has one BannerPosition, found through PositionID.
			modelBuilder.Entity("belmerel.Models.Page.Banner.BannerItem", b =>
				{
					// Cascade means deleting a BannerPosition row also deletes its banners, and
					// IsRequired keeps PositionID from being null.
					b.HasOne("belmerel.Models.Page.Banner.BannerPosition", "BannerPosition")
						.WithMany("BannerItem")
						.HasForeignKey("PositionID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("BannerPosition");
				});

			modelBuilder.Entity("belmerel.Models.Page.Faq.FaqItem", b =>
				{
					// As with banners, deleting a FaqCategory cascades to its FaqItem rows, and
					// CategoryID cannot be null.
					b.HasOne("belmerel.Models.Page.Faq.FaqCategory", "FaqCategory")
						.WithMany("FaqItem")
						.HasForeignKey("CategoryID")
						.OnDelete(DeleteBehavior.Cascade)
						.IsRequired();

					b.Navigation("FaqCategory");
				});

			// These last blocks declare the collection side of each link, so
			// BannerPosition.BannerItem and FaqCategory.FaqItem hold the child rows.
			modelBuilder.Entity("belmerel.Models.Page.Banner.BannerPosition", b =>
				{
					b.Navigation("BannerItem");
				});

			modelBuilder.Entity("belmerel.Models.Page.Faq.FaqCategory", b =>
				{
					b.Navigation("FaqItem");
				});
#pragma warning restore 612, 618
		}
	}
}
