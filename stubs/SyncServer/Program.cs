// Stand-in for the game's profile-sync server (user_sync.php): keeps profiles in memory by id.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

class Program
{
	static readonly Dictionary<string, JsonObject> profiles = new Dictionary<string, JsonObject>();

	static void Main(string[] args)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args[0]);
		listener.Start();
		Console.WriteLine("SyncServer listening on " + args[0]);
		while(true)
		{
			HttpListenerContext ctx = listener.GetContext();
			try
			{
				string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] answer = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(body)["j"], args[1]));
				ctx.Response.ContentType = "text/plain; charset=utf-8";
				ctx.Response.OutputStream.Write(answer, 0, answer.Length);
				ctx.Response.Close();
			}
			catch(Exception e) { Console.WriteLine(e.Message); }
		}
	}

	static string Answer(string j, string salt)
	{
		if(j == null) return "no_json";
		JsonObject p;
		try { p = JsonNode.Parse(j) as JsonObject; }
		catch(JsonException) { return "invalid_string"; }
		if(p == null) return "invalid_string";
		string id = Text(p["id"]);
		if(string.IsNullOrEmpty(id)) return "missing_info";
		string hash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(id + salt))).ToLowerInvariant();
		if(Text(p["h"]) != hash) return "wrong_hash";
		JsonObject kept;
		profiles.TryGetValue(id, out kept);
		switch(Text(p["status"]))
		{
			case "N":
				if(kept == null) break;
				if(Text(kept["money"]) == Text(p["money"]) && Cars(kept) == Cars(p)) return "same_profile";
				return Reply(kept, "R");
			case "D":
				if(kept == null) break;
				kept["money"] = p["money"]?.DeepClone();
				kept["cars"] = p["cars"]?.DeepClone();
				return Reply(kept, "D");
			case "R":
				profiles[id] = p;
				return "overrided";
			default:
				return "missing_info";
		}
		profiles[id] = p;
		return "created";
	}

	static string Reply(JsonObject kept, string status)
	{
		JsonObject copy = (JsonObject)kept.DeepClone();
		copy["status"] = status;
		return copy.ToJsonString();
	}

	static string Text(JsonNode n)
	{
		return n == null ? null : n.GetValueKind() == JsonValueKind.String ? n.GetValue<string>() : n.ToJsonString();
	}

	static string Cars(JsonObject p)
	{
		JsonArray cars = p["cars"] as JsonArray;
		return cars == null ? "" : string.Join(",", cars.Select(c => Text(c)).OrderBy(c => c));
	}
}
