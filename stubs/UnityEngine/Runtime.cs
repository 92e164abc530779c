// Stand-in for the Unity engine (UnityEngine): time, application and scene loading, input, logging, attributes and the WWW class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RallyUnlocked");
		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
		public static void LoadLevel(int index) { Engine.QueueLoad(index, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueLoad(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.QueueLoad(name, true); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public class Gyroscope
	{
		public bool enabled;
	}

	public static class Input
	{
		public static Gyroscope gyro = new Gyroscope();
		public static Vector3 acceleration;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName;
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW : IDisposable
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		Task request;
		public string text = string.Empty;
		public string error;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) { request = Send(Redirect(url), form); }

		public bool isDone { get { return request.IsCompleted; } }

		static string Redirect(string url)
		{
			foreach(string pair in (Environment.GetEnvironmentVariable("WWW_REDIRECT") ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=', 2);
				if(parts.Length == 2 && url.StartsWith(parts[0]))
					return parts[1] + url.Substring(parts[0].Length);
			}
			return url;
		}

		async Task Send(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if(!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch(Exception e)
			{
				error = e.Message;
			}
		}

		public void Dispose() { }
	}
}
