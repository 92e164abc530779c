// The host's part: starts the game in the stand-in engine and plays it as a player would: runs frames, taps
// buttons (OnClick) and reports the car's contacts (OnTriggerEnter), printing one line per step.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public const float Step = 0.1f;

	public static void Main(string[] args)
	{
		GameMode mode = args.Length > 0 ? (GameMode)Enum.Parse(typeof(GameMode), args[0]) : GameMode.Arena;
		Scenes.Register();
		Application.LoadLevel(0);
		Run(1);
		Print("splash");
		Run(13, () => Application.loadedLevelName == "Menu");
		Run(1.5f);
		// The player waits while the menu shows that it syncs the profile.
		WaitFor(() => !Scenes.Built["Syncing"].activeSelf);
		Print("menu: games played " + GameManager.userinfo["oynandi"] + ", car " + GameManager.currentCar + ", money label '" + Text("Money") + "'");
		Tap("NextCar");
		Print("garage: next car, price '" + Text("Price") + "', selected " + GameManager.currentCar);
		// The buy button, which the scene shows only while the garage shows a price; the player watches the money label count up.
		if(Text("Price") != "")
		{
			Garage.Instance.BuyCar();
			WaitFor(() => Text("Money") == Custom.ToCurrency(Custom.ToUInt32(GameManager.userinfo["para"])) + " ");
			Print("garage: bought, money label '" + Text("Money") + "', price '" + Text("Price") + "', selected " + GameManager.currentCar);
		}
		Tap("PrevCar");
		GameManager.Instance.GoToScene(mode.ToString());
		Run(3);
		Print("level set");
		Drive(mode);
		Tap("BackToMenu");
		Run(2);
		Print("back to the menu: games played " + GameManager.userinfo["oynandi"]);
	}

	static void Drive(GameMode mode)
	{
		bool revived = false;
		for(int second = 0; second < 120 && !Scenes.Built["GameOverWindow"].activeSelf; second++)
		{
			if(Scenes.Built["TapToPlay"].activeSelf)
				Tap("TapToPlayButton");
			if(mode == GameMode.Arena && second % 4 == 1 && second < 10)
				Contact(Scenes.Built["Arrow"]);
			if((mode == GameMode.LapMode || mode == GameMode.TimeTrial) && second < 12)
				Lap(second);
			Run(1);
			if(second % 5 == 0)
				Print("driving");
			if(Scenes.Built["ReviveWindow"].activeSelf && !revived)
			{
				revived = true;
				Tap("Revive");
				Print("revived");
			}
			// The revive window's close button, and in lap mode (no end of its own) the player giving up.
			else if(Scenes.Built["ReviveWindow"].activeSelf || mode == GameMode.LapMode && second == 12)
				LevelManager.Instance.OpenGameOverPanel();
		}
		Print("game over");
	}

	// One waypoint a second, round the track; in lap mode the checkpoints and signs on the way too.
	static void Lap(int second)
	{
		Contact(Scenes.Built["Waypoint" + second % 4]);
		if(GameManager.Instance.gameMode != GameMode.LapMode || second % 4 == 3)
			return;
		Contact(CachedComponents.Instance.currentCheckpoint);
		Contact(Scenes.Built["Sign" + second % 2]);
	}

	public static void Run(float seconds, Func<bool> until = null)
	{
		for(float t = 0; t < seconds && (until == null || !until()); t += Step)
			Engine.Frame(Step);
	}

	// Runs frames in real time until done, as a player waits for a server's answer; at most 30 s.
	public static bool WaitFor(Func<bool> done)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while(!done() && clock.Elapsed.TotalSeconds < 30)
		{
			Run(Step);
			Thread.Sleep(10);
		}
		return done();
	}

	public static void Tap(string name)
	{
		Scenes.Built[name].SendMessage("OnClick");
		Run(Step);
	}

	public static void Contact(GameObject target)
	{
		target.SendMessage("OnTriggerEnter", LevelManager.Instance.m_Car.GetComponentInChildren<Collider>());
		target.SendMessage("OnTriggerExit", LevelManager.Instance.m_Car.GetComponentInChildren<Collider>());
	}

	public static string Text(string label)
	{
		return Scenes.Built[label].GetComponent<UILabel>().text;
	}

	static void Print(string step)
	{
		string line = "> [" + (LevelManager.Instance ? GameManager.Instance.currentScene : Application.loadedLevelName) + "] " + step;
		if(GameManager.Instance)
			line += ": money " + GameManager.userinfo["para"];
		LevelManager level = LevelManager.Instance;
		if(level)
			line += ", state " + level.gameState + ", time " + level.time.ToString("0.0") + ", arrows " + level.passedArrows
				+ ", checkpoints " + level.passedCheckpoints + ", HUD '" + Text("Timer") + "' '" + Text("Laps") + "' '" + Text("BestTime") + "'";
		Console.WriteLine(line);
	}
}
