using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh on an empty store in a temporary folder, with the example's scenes.
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "rally-tests-" + Guid.NewGuid());
		GameManager.userinfo = new Dictionary<string, string>();
		GameManager.unlockedObjects = new Dictionary<string, List<string>>();
		Scenes.Register();
	}

	public void Dispose()
	{
		Engine.Reset();
		if(Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}

	protected static void Menu()
	{
		Application.LoadLevel("Menu");
		Program.Run(0.5f);
	}

	protected static void Level(GameMode mode)
	{
		Menu();
		GameManager.Instance.GoToScene(mode.ToString());
		Program.Run(1);
	}

	// Runs frames until a real HTTP answer (WWW) has been handled, for at most 30 s of real time.
	protected static void WaitFor(Func<bool> done)
	{
		Assert.True(Program.WaitFor(done));
	}

	protected static GameObject Built(string name)
	{
		return Scenes.Built[name];
	}
}
