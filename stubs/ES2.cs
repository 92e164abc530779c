// Stand-in for Easy Save 2 (asset-store save package): values kept as JSON in one file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ES2
{
	static string path { get { return Path.Combine(Application.persistentDataPath, "es2.json"); } }

	static JObject Read()
	{
		if(!File.Exists(path)) return new JObject();
		return JsonConvert.DeserializeObject<JObject>(File.ReadAllText(path), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
	}

	public static bool Exists(string key)
	{
		return Read()[key] != null;
	}

	public static void Save<T>(T value, string key)
	{
		JObject data = Read();
		data[key] = JToken.FromObject(value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(path, data.ToString());
	}

	public static T Load<T>(string key)
	{
		JToken t = Read()[key];
		if(t == null) throw new KeyNotFoundException("ES2: no data for " + key);
		return t.ToObject<T>();
	}

	public static List<T> LoadList<T>(string key)
	{
		return Load<List<T>>(key);
	}
}
