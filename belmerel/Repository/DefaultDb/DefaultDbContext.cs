/*
 * EF Core context for the site database, exposing one set for each table created by the DefaultDb
 * migrations.
 */
using belmerel.Models;
using belmerel.Models.Page;
using belmerel.Models.Page.Banner;
using belmerel.Models.Page.Faq;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Repository.DefaultDb
{
	/// <summary>
	/// Site pages and settings.
	/// </summary>
	public class DefaultDbContext(DbContextOptions<DefaultDbContext> options) : DbContext(options)
	{
		/// <summary>
		/// By convention each table is named after its set property, so renaming one changes the
		/// table EF Core expects.
		/// </summary>
		public DbSet<BannerItem> BannerItem { get; set; }
		public DbSet<BannerPosition> BannerPosition { get; set; }
		public DbSet<Document> Document { get; set; }
		public DbSet<FaqCategory> FaqCategory { get; set; }
		public DbSet<FaqItem> FaqItem { get; set; }
		public DbSet<Popup> Popup { get; set; }
		public DbSet<Config> Config { get; set; }
	}
}
