using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Prime31;
using UnityEngine;
using Xunit;

// The built SyncServer on a free 127.0.0.1 port with the game's salt, for the whole class.
public class SyncServerFixture : IDisposable
{
	public readonly string Url = "http://127.0.0.1:" + FreePort();
	readonly Process server;

	public SyncServerFixture()
	{
		string dll = AppContext.BaseDirectory.Replace(Path.Combine("tests", "bin"), Path.Combine("stubs", "SyncServer", "bin")) + "SyncServer.dll";
		server = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, Url + "/", "YOUR_SYNC_HASH_SALT" }, RedirectStandardOutput = true });
		server.StandardOutput.ReadLine();
	}

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose()
	{
		Environment.SetEnvironmentVariable("WWW_REDIRECT", null);
		server.Kill();
		server.Dispose();
	}
}

public class SyncTests : GameTest, IClassFixture<SyncServerFixture>
{
	readonly string url;

	public SyncTests(SyncServerFixture server)
	{
		url = server.Url;
		PlayGameServices.scores.Clear();
	}

	static void Start(string player, string syncUrl)
	{
		Environment.SetEnvironmentVariable("WWW_REDIRECT", "https://sync.example=" + syncUrl);
		PlayGameServices.signOut();
		PlayGameServices.playerId = player;
		PlayGameServices.playerName = "Ayse";
		Menu();
	}

	void Restart()
	{
		Engine.Reset();
		Scenes.Register();
		Start(PlayGameServices.playerId, url);
	}

	static string User(string key)
	{
		return GameManager.userinfo[key];
	}

	[Fact]
	public void SignsInASecondAfterTheMenuStartsAndTheFirstUserTakesThePlayersIdAndName()
	{
		Start("p17", url);
		Assert.Equal("lb_Arena", GameSettings.leaderboardsByScene["Arena"]);
		GameServices.Instance.SubmitScore("lb_Arena", 5);
		Assert.Empty(PlayGameServices.scores);
		Program.Run(0.6f);
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("p17", User("kullanici_id"));
		Assert.Equal("Ayse", User("isim"));
		Assert.True(Built("Syncing").activeSelf);
		WaitFor(() => !Built("Syncing").activeSelf);
		Assert.Equal("True", User("serverSynced"));
		GameServices.Instance.SubmitScore("lb_Arena", 5);
		Assert.Equal(5, PlayGameServices.scores["lb_Arena"]);
		PlayGameServices.signOut();
		Assert.True(Built("WrongUser").activeSelf);
		GameServices.Instance.ShowLeaderboards();
		Assert.True(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void SyncUserCreatesMatchesAsksOverridesAndDownloadsTheProfile()
	{
		Start("p18", url);
		WaitFor(() => User("serverSynced") == "True");
		GameManager.UpdateUserInfo("serverSynced", "False");
		SyncManager.Instance.SyncUser();
		WaitFor(() => User("serverSynced") == "True");
		Assert.False(Built("AskSync").activeSelf);

		GameManager.UpdateUserInfo("para", "5");
		GameManager.UpdateUserInfo("serverSynced", "False");
		SyncManager.Instance.SyncUser();
		WaitFor(() => Built("AskSync").activeSelf);
		SyncManager.Instance.RewriteServer();
		WaitFor(() => User("serverSynced") == "True");

		Built("AskSync").SetActive(false);
		GameManager.playerCars.Add(CarName.Corsa);
		GameManager.currentCar = CarName.Corsa;
		GameManager.UpdateUserInfo("serverSynced", "False");
		SyncManager.Instance.SyncUser();
		WaitFor(() => Built("AskSync").activeSelf);
		GameManager.UpdateUserInfo("para", "9");
		SyncManager.Instance.RewritePrefs();
		Assert.Equal("5", User("para"));
		Assert.Equal(new[] { CarName.Sirocco }, GameManager.playerCars);
		Assert.Equal(CarName.Sirocco, GameManager.currentCar);
		// RewritePrefs sends the profile back (R); its answer sets serverSynced again.
		GameManager.UpdateUserInfo("serverSynced", "False");
		WaitFor(() => User("serverSynced") == "True");

		// The server keeps tracks (the game never sends any); a purchase syncs (D): the device's money and cars stay, the tracks come.
		UserData kept = new UserData { id = "p18", cars = new[] { "Sirocco" }, status = "R", money = 5, h = Custom.GetMd5Hash("p18YOUR_SYNC_HASH_SALT"),
			tracks = new Dictionary<string, List<string>> { { "Arena", new List<string> { "Track" } } } };
		using(HttpClient http = new HttpClient())
			http.Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "j", Json.encode(kept) } }) }).Dispose();
		GameManager.UpdateUserInfo("para", "150007");
		Program.Tap("NextCar");
		Garage.Instance.BuyCar();
		WaitFor(() => GameManager.unlockedObjects != null);
		Assert.Equal(new[] { "Track" }, GameManager.unlockedObjects["Arena"]);
		Assert.Equal("7", User("para"));
		Assert.Equal(new[] { CarName.Sirocco, CarName.Corsa }, GameManager.playerCars);
	}

	[Fact]
	public void HiScoresMoveFromTheOldIdAndSyncScoreKeepsTheBetterOne()
	{
		ES2.Save(Json.encode(new Dictionary<string, long> { { "old_lb_Career", 100 } }), "skorlar");
		PlayGameServices.authenticate();
		Menu();
		Assert.Equal(new Dictionary<string, long> { { "lb_Career", 100 } }, GameManager.hiScores);
		Assert.Equal(GameManager.hiScores, Json.decode<Dictionary<string, long>>(ES2.Load<string>("skorlar")));

		GameManager.hiScores["lb_LapMode"] = GameManager.hiScores["lb_TimeTrial"] = 100;
		GameServices games = GameServices.Instance;
		games.SyncScore("lb_Career", 150);
		games.SyncScore("lb_LapMode", 50);
		games.SyncScore("lb_TimeTrial", 120);
		games.SyncScore("lb_TimeTrial", 0);
		games.SyncScore("lb_TimeTrial", 80);
		games.SyncScore("lb_Arena", 0);
		games.SyncScore("lb_Arena", 60);
		Dictionary<string, long> best = new Dictionary<string, long> { { "lb_Career", 150 }, { "lb_LapMode", 100 }, { "lb_TimeTrial", 80 }, { "lb_Arena", 60 } };
		Assert.Equal(best, GameManager.hiScores);
		Assert.Equal(best, Json.decode<Dictionary<string, long>>(ES2.Load<string>("skorlar")));
		Assert.Equal(new Dictionary<string, long> { { "lb_LapMode", 100 }, { "lb_TimeTrial", 100 } }, PlayGameServices.scores);
		Engine.Reset();
		Scenes.Register();
		Menu();
		Assert.Equal(best, GameManager.hiScores);
	}

	[Fact]
	public void SignInSyncsAtMostEvery48HoursAndAnotherPlayerGetsAFreshProfile()
	{
		PlayGameServices.scores["lb_Arena"] = 500;
		Start("p-48h", url);
		WaitFor(() => User("serverSynced") == "True");
		Restart();
		Program.Run(2.5f);
		Assert.False(GameManager.hiScores.ContainsKey("lb_Arena"));
		ES2.Save(DateTime.Now.AddHours(-49).ToString(), "sonsync");
		Restart();
		Program.Run(2.5f);
		Assert.Equal(500, GameManager.hiScores["lb_Arena"]);

		GameManager.UpdateUserInfo("para", "5");
		GameManager.playerCars.Add(CarName.Corsa);
		ES2.Save(DateTime.Now.AddHours(-49).ToString(), "sonsync");
		PlayGameServices.playerId = "p-other";
		Restart();
		Program.Run(1);
		Assert.Equal("p-other", User("kullanici_id"));
		Assert.Equal("1999999999", User("para"));
		Assert.Equal(new[] { CarName.Sirocco }, GameManager.playerCars);
	}

	[Fact]
	public void AnAnswerWithAWrongHashOrNoServerChangesNothing()
	{
		string wrong = "http://127.0.0.1:" + SyncServerFixture.FreePort();
		using HttpListener listener = new HttpListener();
		listener.Prefixes.Add(wrong + "/");
		listener.Start();
		listener.GetContextAsync().ContinueWith(t => {
			t.Result.Response.OutputStream.Write(Encoding.UTF8.GetBytes("{\"id\":\"p-hash\",\"status\":\"D\",\"money\":5,\"cars\":[\"Corsa\"],\"h\":\"bad\"}"));
			t.Result.Response.Close();
		});
		foreach(string syncUrl in new[] { wrong, "http://127.0.0.1:" + SyncServerFixture.FreePort() })
		{
			Start("p-hash", syncUrl);
			WaitFor(() => PlayGameServices.isSignedIn() && !Built("Syncing").activeSelf);
			Assert.Equal("1999999999", User("para"));
			Assert.Equal("False", User("serverSynced"));
			Assert.Equal(new[] { CarName.Sirocco }, GameManager.playerCars);
			Engine.Reset();
			Scenes.Register();
			ES2.Save(DateTime.Now.AddHours(-49).ToString(), "sonsync");
		}
	}
}
