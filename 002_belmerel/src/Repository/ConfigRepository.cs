using System.Collections.Generic;
using belmerel.Models;

namespace belmerel.Repository
{
    /// <summary>
    /// Site settings are kept here as key and value pairs.
    /// </summary>
    public class ConfigRepository
    {
		public void Add(Config config)
		{
		}

		/// <summary>
		/// A null result means no setting has that key.
		/// </summary>
		public Config? GetByKey(string key)
		{
			return null;
		}

		/// <summary>
		/// Settings keyed by name; empty when none are stored.
		/// </summary>
		public Dictionary<string, string> GetAll()
		{
			return new Dictionary<string, string>();
		}

		public void Update(Config config)
		{
		}

		public void Replace(Config config)
		{
		}

		public void DeleteByID(int id)
		{
		}

		public void DeleteByKey(string key)
		{
		}
	}
}
