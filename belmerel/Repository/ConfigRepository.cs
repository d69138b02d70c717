/*
 * Reads and writes Config key/value rows through the injected DefaultDbContext. Adds and updates
 * save at once, Replace combines GetByKey with Add, and deletes run straight in the database.
 */
using System.Collections.Generic;
using System.Linq;
using belmerel.Models;
using Microsoft.EntityFrameworkCore;

namespace belmerel.Repository
{
    public class ConfigRepository(DefaultDbContext db)
    {
		public void Add(Config config)
		{
			db.Config.Add(config);
			db.SaveChanges();
		}

		public Config? GetByKey(string key)
		{
			// Returns null when no row has this key.
			return db.Config.FirstOrDefault(c => c.Key == key);
		}

		public Dictionary<string, string> GetAll()
		{
			// ToDictionary throws if two rows share a key.
			return db.Config.ToDictionary(c => c.Key, c => c.Value);
		}

		public void Update(Config config)
		{
			db.Config.Update(config);
			db.SaveChanges();
		}

		/// <summary>
		/// Adds the setting, or updates the value and description of the one with the same key.
		/// </summary>
		public void Replace(Config config)
		{
			var existing = GetByKey(config.Key);
			if (existing == null)
			{
				Add(config);
				return;
			}

			// existing is tracked by the context, so these changes are written by SaveChanges,
			// while its ID and Key stay the same.
			existing.Value = config.Value;
			existing.Description = config.Description;
			db.SaveChanges();
		}

		public void DeleteByID(int id)
		{
			// ExecuteDelete sends one DELETE without loading rows, and entities already tracked
			// are left unchanged.
			db.Config.Where(c => c.ID == id).ExecuteDelete();
		}

		public void DeleteByKey(string key)
		{
			db.Config.Where(c => c.Key == key).ExecuteDelete();
		}
	}
}
