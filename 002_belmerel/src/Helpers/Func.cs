/*
 * Static helpers for settings: one takes a request and a callback that handles Config entries, the
 * other extends string dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using belmerel.Models;
using belmerel.Repository;

namespace belmerel.Helpers
{
    public static class Func
    {
		public static void SaveConfig<T>(T request, Action<Config> saveAction)
		{
		}

		public static string GetConfig(this Dictionary<string, string> dictionary, string key)
		{
			return string.Empty;
		}
	}
}
