using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	static float Alpha(string name)
	{
		return Built(name).GetComponent<UIPanel>().alpha;
	}

	[Fact]
	public void SplashFadesInItsScreensAndOpensTheMenuAndALevelsIntroFadesOutWhileTapToPlayPulses()
	{
		Application.LoadLevel(0);
		Program.Run(2);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Screen0"), Alpha("Screen1") });
		Program.Run(5);
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Screen1"), Alpha("Screen2") });
		Program.Run(4);
		Assert.Equal(1f, Alpha("Screen2"));
		Assert.Equal("Splash", Application.loadedLevelName);
		Program.Run(3);
		Assert.Equal("Menu", Application.loadedLevelName);

		GameManager.Instance.GoToScene("LapMode");
		Program.Run(1.5f);
		Assert.True(Built("IntroPanel").activeSelf);
		Assert.InRange(Alpha("IntroPanel"), 0.1f, 0.9f);
		Assert.Equal(0.5f, Alpha("TapToPlay"));
		Program.Run(2);
		Assert.False(Built("IntroPanel").activeSelf);
		Assert.Equal(1f, Alpha("IntroPanel"));
	}
}
