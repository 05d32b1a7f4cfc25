// Stand-in for the PreviewLabs save store: a small working replacement that keeps its values in memory.
using System;
using System.Collections.Generic;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values_ = new Dictionary<string, object>();

		private static T get<T>(string key, T defaultValue)
		{
			object value;
			return values_.TryGetValue(key, out value) ? (T)value : defaultValue;
		}

		public static int GetInt(string key) { return get(key, 0); }

		public static void SetInt(string key, int value) { values_[key] = value; }

		public static long GetLong(string key) { return get(key, 0L); }

		public static void SetLong(string key, long value) { values_[key] = value; }

		public static bool GetBool(string key, bool defaultValue) { return get(key, defaultValue); }

		public static DateTime getDateTimeNow() { return DateTime.UtcNow; }
	}
}
