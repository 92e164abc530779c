using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void SoundAndVolumeReachTheManagerAndTheSoundtrack()
	{
		Menu();
		AudioSource music = GameManager.Instance.menuSoundtrack.GetComponent<AudioSource>();
		GameManager.Instance.menuSoundtrack.GetComponent<ChangeAudioState>().myVol = 0.5f;
		Assert.True(music.isPlaying);
		Delegates.OnVolumeChanged(0.4f);
		Delegates.OnSoundStateChanged(false);
		Assert.Equal(0.4f, GameManager.Instance.volume);
		Assert.Equal(0.4f, NGUITools.soundVolume);
		Assert.Equal(0.2f, music.volume);
		Assert.False(GameManager.Instance.soundActive);
		Assert.False(music.isPlaying);
		Delegates.OnSoundStateChanged(true);
		Assert.True(GameManager.Instance.soundActive);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void EffectsOffMutesButtonSoundsAndOnRestoresTheVolume()
	{
		Menu();
		Delegates.OnVolumeChanged(0.4f);
		Delegates.OnSoundFxStateChanged(false);
		Delegates.OnVolumeChanged(0.7f);
		Assert.Equal(0.01f, NGUITools.soundVolume);
		Delegates.OnSoundFxStateChanged(true);
		Assert.Equal(0.7f, NGUITools.soundVolume);
	}
}
