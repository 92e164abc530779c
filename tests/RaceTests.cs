using System;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	static LevelManager Lm { get { return LevelManager.Instance; } }

	static void Start(GameMode mode)
	{
		Level(mode);
		Program.Tap("TapToPlayButton");
	}

	static void Pass(params string[] names)
	{
		foreach(string name in names)
			Program.Contact(Built(name));
		Program.Run(0.1f);
	}

	// AdManager takes its built-in caps after the ad server failed 3 times; the test's caps come after that.
	static void AdCaps(int step, int perUser)
	{
		WaitFor(() => AdManager.Instance.levelInterstitials.Count > 0);
		AdManager.step = step;
		AdManager.showPerUser = perUser;
		GameManager.adShown = GameManager.adShownPerUser = 0;
	}

	[Fact]
	public void LapModeCheckpointsSignsAndWaypoints()
	{
		Start(GameMode.LapMode);
		Assert.True(Built("0").activeSelf);
		Assert.False(Built("1").activeSelf);
		Pass("0", "1", "2");
		Assert.Equal(50f, Lm.time);
		Assert.Equal(3, Lm.passedCheckpoints);
		Assert.True(Built("0").activeSelf);
		Assert.False(Built("2").activeSelf);

		Pass("Sign0");
		Assert.True(Built("SignLeft").activeSelf);
		Assert.False(Built("Sign0").activeSelf);
		Pass("Sign1");
		Assert.True(Built("SignRight").activeSelf);
		Assert.False(Built("SignLeft").activeSelf);
		Assert.True(Built("Sign0").activeSelf);

		Pass("Waypoint0", "Waypoint0");
		Assert.Equal("LAP 1/2", Program.Text("Laps"));
		LevelUIs.Instance.isWrongWay = true;
		Pass("Waypoint1", "Waypoint2", "Waypoint3", "Waypoint0");
		Assert.Equal("LAP 2/2", Program.Text("Laps"));
		Assert.False(LevelUIs.Instance.isWrongWay);
	}

	[Fact]
	public void ACheckpointGivesTheCarsOwnTimeAndThreeAfterARevive()
	{
		ES2.Save(CarName.Corsa, "seciliaraba");
		Start(GameMode.LapMode);
		Pass("0");
		Assert.Equal(28f, Lm.time);
		// Nothing ends a lap race by itself: the test raises the game over.
		Delegates.OnLevelStateChanged(LevelState.GameOver);
		Program.Tap("Revive");
		Pass("1");
		Assert.Equal(43f, Lm.time);
	}

	[Fact]
	public void ArenaArrowGivesTimeAndMovesOn()
	{
		Level(GameMode.Arena);
		Transform arrow = Built("Arrow").transform;
		Assert.Equal(0f, arrow.position.z);
		Program.Run(1);
		Assert.Equal(20f, arrow.position.z);
		Program.Tap("TapToPlayButton");
		float time = Lm.time;
		Program.Contact(arrow.gameObject);
		Assert.Equal(time + 20, Lm.time);
		Assert.Equal(1, Lm.passedArrows);
		Assert.InRange(arrow.position.z, 100, 160);
		Program.Run(0.1f);
		Assert.Equal("+20", Program.Text("TimeTextLabel"));
		GameObject ai = new GameObject("AI") { tag = "AI" };
		arrow.SendMessage("OnTriggerEnter", ai.AddComponent<Collider>());
		Assert.Equal(1, Lm.aiPassedArrows);
		Assert.Equal(1, Lm.passedArrows);
	}

	[Fact]
	public void ArenaArrowTimesAndSpawnBand()
	{
		Start(GameMode.Arena);
		Program.Run(1);
		foreach(float gain in new[] { 20f, 10, 10, 10, 10, 15 })
		{
			float time = Lm.time;
			Program.Contact(Built("Arrow"));
			Assert.Equal(time + gain, Lm.time);
			Assert.InRange(Built("Arrow").transform.position.z, Lm.passedArrows < 5 ? 100 : 160, Lm.passedArrows < 5 ? 160 : 500);
		}
	}

	[Fact]
	public void TimeTrialLapsKeepTheBestAndFinish()
	{
		Start(GameMode.TimeTrial);
		Pass("Waypoint0");
		Program.Run(2.9f);
		Assert.Equal("00'03.200", Program.Text("Timer"));
		object recording = Lm.m_Recorder.positions;
		Pass("Waypoint1", "Waypoint2", "Waypoint3", "Waypoint0");
		Assert.Equal("00'03.200", Program.Text("BestTime"));
		Assert.NotSame(recording, Lm.m_Recorder.positions);
		Program.Run(1);
		Pass("Waypoint1", "Waypoint2", "Waypoint3", "Waypoint0");
		Assert.Equal("00'01.100", Program.Text("BestTime"));
		Assert.True(Built("FinishCamera").GetComponent<Camera>().enabled);
		Assert.Equal(0.4f, Time.timeScale);
		Program.Run(3);
		Assert.True(Built("GameOverWindow").activeSelf);
		Assert.False(Built("ReviveWindow").activeSelf);
	}

	[Fact]
	public void CareerCountsDownAndTimesOut()
	{
		Level(GameMode.Career);
		Assert.Equal("20", Program.Text("Timer"));
		Program.Tap("TapToPlayButton");
		AudioSource tick = Built("TimerSound").GetComponent<AudioSource>();
		Program.Run(5);
		Assert.Equal("14", Program.Text("Timer"));
		Assert.False(tick.isPlaying);
		Program.Run(6);
		Assert.Equal(Color.red, Built("Timer").GetComponent<UILabel>().color);
		Assert.True(tick.isPlaying);
		Program.Run(10);
		Assert.True(Built("ReviveWindow").activeSelf);
		Assert.True(tick.mute);
	}

	[Fact]
	public void ATimeOutEndsTheGameOnceWhateverTheListenersOrder()
	{
		foreach(bool reversed in new[] { false, true })
		{
			Level(GameMode.Arena);
			AdCaps(100, 100);
			Program.Tap("TapToPlayButton");
			MonoBehaviour[] listeners = { Lm, LevelUIs.Instance, Timer.Instance };
			if(reversed)
				Array.Reverse(listeners);
			foreach(MonoBehaviour listener in listeners)
			{
				listener.enabled = false;
				listener.enabled = true;
			}
			Program.Run(25);
			Assert.Equal(1, GameManager.adShown);
			Assert.Equal(LevelState.GameOver, Lm.gameState);
		}
	}

	[Fact]
	public void ATimeOutOpensTheReviveWindowAndReviving()
	{
		Start(GameMode.Arena);
		Program.Run(25, () => Built("ReviveWindow").activeSelf);
		Assert.Equal("6000", Program.Text("RevivePrice"));
		Assert.False(Built("GameOverWindow").activeSelf);
		Program.Tap("Revive");
		Assert.Equal("1999993999", GameManager.userinfo["para"]);
		Assert.Equal("2", GameManager.userinfo["oynandi"]);
		Assert.Equal(15f, Lm.time);
		Assert.False(Built("ReviveWindow").activeSelf);
		Assert.True(Built("TapToPlay").activeSelf);
		Program.Tap("TapToPlayButton");
		Program.Run(20, () => Built("ReviveWindow").activeSelf);
		GameManager.UpdateUserInfo("para", "5999");
		Program.Tap("Revive");
		Program.Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NoReviveUnderItsPrice()
	{
		Level(GameMode.Arena);
		GameManager.UpdateUserInfo("para", "5999");
		Program.Tap("TapToPlayButton");
		Program.Run(25);
		Assert.True(Built("GameOverWindow").activeSelf);
		Assert.False(Built("ReviveWindow").activeSelf);
	}

	[Fact]
	public void AnInterstitialEveryStepPlusOneGameOversUpToTheCap()
	{
		Level(GameMode.Arena);
		AdCaps(1, 1);
		foreach(int[] counts in new[] { new[] { 1, 0 }, new[] { 0, 1 }, new[] { 0, 1 } })
		{
			Program.Tap("TapToPlayButton");
			Program.Run(25, () => Built("ReviveWindow").activeSelf);
			Assert.Equal(counts, new[] { GameManager.adShown, GameManager.adShownPerUser });
			Program.Tap("Revive");
		}
	}

	[Fact]
	public void ADriftShowsBanksWithPraiseOrFails()
	{
		Start(GameMode.Arena);
		Lm.hits = 4321.7f;
		HitText.Instance.Show();
		Assert.Equal("4321", Program.Text("HitTextLabel"));
		HitText.Instance.Hide();
		Program.Run(0.5f);
		Assert.Equal(4321.7f, Lm.driftPoint);
		Assert.Equal(1f, Built("Outstanding").GetComponent<UIPanel>().alpha);
		Lm.hits = 2000;
		HitText.Instance.DriftFailed();
		Assert.Equal("FAILED", Program.Text("HitTextLabel"));
		Assert.Equal(4321.7f, Lm.driftPoint);
	}

	[Fact]
	public void PraiseThresholdsAndBeforeATimeTrialStartsOnlyAFade()
	{
		Level(GameMode.TimeTrial);
		Lm.hits = 500;
		HitText.Instance.Show();
		Program.Run(0.5f);
		Assert.Equal(0f, Built("HitText").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, Lm.driftPoint);
		Program.Tap("TapToPlayButton");
		foreach(float hits in new[] { 4000f, 3999, 2500, 2499, 1500, 1499 })
		{
			Lm.hits = hits;
			HitText.Instance.Hide();
		}
		Assert.Equal(new[] { 1, 2, 2 }, new[] { Lm.outstanding, Lm.excelent, Lm.perfect });
	}
}
