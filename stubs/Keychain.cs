// Stand-in for the iOS keychain plugin (FSG.iOSKeychain): values kept in keychain.json in the data folder.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace FSG.iOSKeychain
{
	public static class Keychain
	{
		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "keychain.json"); } }

		static Dictionary<string, string> Load()
		{
			return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
		}

		// "" when the key was never set.
		public static string GetValue(string key)
		{
			string v;
			return Load().TryGetValue(key, out v) && v != null ? v : "";
		}

		public static void SetValue(string key, string value)
		{
			Dictionary<string, string> d = Load();
			d[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(d));
		}
	}
}
