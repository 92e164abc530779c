using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void GoingToALevelSetsItUpSpawnsTheCarAndTheFirstTapStartsTheRace()
	{
		// Synced just now: the sign-in while waiting for the ads starts no sync whose failure would revive the level.
		ES2.Save(System.DateTime.Now.ToString(), "sonsync");
		Menu();
		WaitFor(() => AdManager.Instance.levelInterstitials.Count > 0);
		Chartboost.showInterstitial(CBLocation.GameOver);
		GameManager.Instance.GoToScene("LapMode");
		Program.Run(1);

		Assert.Equal("lb_LapMode", LevelManager.Instance.leaderboardId);
		Assert.Equal(GameMode.LapMode, GameManager.Instance.gameMode);
		GameObject[] checkpoints = CachedComponents.Instance.checkpoints;
		Assert.Equal("0 1 2", string.Join(" ", checkpoints.Select(c => c.name)));
		Assert.Equal(new[] { true, false, false }, checkpoints.Select(c => c.activeSelf));
		Assert.Equal(new[] { true, false }, CachedComponents.Instance.signs.Select(s => s.gameObject.activeSelf));
		CarControl car = LevelManager.Instance.m_Car;
		Assert.Equal(Built("Spawn").transform.position, car.transform.position);
		Assert.Equal(car.CenterOfMass, Built("MainCamera").GetComponent<CamSmoothFollow>().target);
		Assert.True(car.gasPressed && !Input.gyro.enabled);
		Assert.Equal("1", GameManager.userinfo["oynandi"]);
		Assert.False(GameManager.Instance.menuSoundtrack.activeSelf);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameOver));

		Program.Tap("TapToPlayButton");
		Assert.Equal(LevelState.GameStart, LevelManager.Instance.gameState);
		Assert.True(Built("Ingame").activeSelf && !Built("TapToPlay").activeSelf);
		Delegates.OnLevelStateChanged(LevelState.ReadyToStart);
		Assert.Equal(LevelState.GameStart, LevelManager.Instance.gameState);
	}

	[Fact]
	public void PauseOptionsResumeSwitchCameraRestartAndQuit()
	{
		Level(GameMode.LapMode);
		Program.Tap("TapToPlayButton");
		AudioSource timerSound = Built("TimerSound").GetComponent<AudioSource>();
		Program.Tap("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(LevelState.Paused, LevelManager.Instance.gameState);
		Assert.True(!Built("Ingame").activeSelf && timerSound.mute);
		Program.Tap("Options");
		Assert.True(Built("OptionsPanel").activeSelf && !Built("PausePanel").activeSelf);
		Program.Tap("OptionsBack");
		Program.Tap("PausePanelButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(LevelState.GameStart, LevelManager.Instance.gameState);
		Assert.True(Built("Ingame").activeSelf && !timerSound.mute);

		Program.Tap("SwitchCamera");
		Assert.Same(Built("HoodCamera").GetComponent<Camera>(), Camera.main);
		Program.Tap("SwitchCamera");
		Assert.Same(Built("MainCamera").GetComponent<Camera>(), Camera.main);

		LevelManager level = LevelManager.Instance;
		Program.Tap("Pause");
		Program.Tap("PauseRestart");
		Program.Run(1);
		Assert.NotSame(level, LevelManager.Instance);
		Assert.Equal("2", GameManager.userinfo["oynandi"]);
		Program.Tap("TapToPlayButton");
		Program.Tap("Pause");
		Program.Tap("PauseQuit");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PausingStopsInvokedWorkAndTheTimer()
	{
		Level(GameMode.Arena);
		Program.Tap("TapToPlayButton");
		Program.Tap("Pause");
		float time = LevelManager.Instance.time;
		Program.Run(5);
		Assert.Equal(time, LevelManager.Instance.time);
		Assert.True(Built("IntroPanel").activeSelf);
		Program.Tap("PausePanelButton");
		Program.Run(3);
		Assert.InRange(LevelManager.Instance.time, time - 3.5f, time - 2.5f);
		Assert.False(Built("IntroPanel").activeSelf);
	}
}
