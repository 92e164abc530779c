using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
	[Fact]
	public void HudShowsSpeedPassedCarsAndTheDistanceToAnAiCarThatItFollows()
	{
		Level(GameMode.LapMode);
		Program.Tap("TapToPlayButton");
		LevelManager.Instance.m_Car.rigidbody.velocity = new Vector3(3, 0, 10);
		LevelManager.Instance.PassCar();
		GameObject host = Scenes.Make("AIDistance", Built("Ingame"));
		host.AddComponent<UIFollowTarget>();
		UILabel label = Scenes.Make("AIDistanceLabel", host).AddComponent<UILabel>();
		RemainingAIDistance ai = host.AddComponent<RemainingAIDistance>();
		Transform aiCar = Scenes.Make("AICar").transform;
		aiCar.position = new Vector3(2, 0, 20);
		ai.SetTarget(aiCar);
		ai.ShowDistance(123.4f);
		Program.Run(1);
		Assert.Equal("38", Built("Speed").GetComponent<UILabel>().text);
		Assert.Equal("1", Built("PassedCars").GetComponent<UILabel>().text);
		Assert.Equal("123 m", label.text);
		Assert.True(label.gameObject.activeSelf);
		Assert.Equal(NGUITools.FindCameraForLayer(Layers.UI).ViewportToWorldPoint(Camera.main.WorldToViewportPoint(aiCar.position)), host.transform.position);
		Assert.InRange(host.transform.localScale.x, 0.5f, 0.6f);
		ai.Hide();
		Program.Run(0.1f);
		Assert.False(label.gameObject.activeSelf);
		ai.DestroyMe();
		Program.Run(0.1f);
		Assert.True(host == null);
	}

	[Fact]
	public void FollowTargetHidesItsTargetBehindTheCameraOrPast40Metres()
	{
		Level(GameMode.LapMode);
		Transform target = Built("HitText").GetComponent<UIFollowTarget>().target;
		foreach(float z in new[] { 0f, -10f, 30f, 40f })
		{
			target.localPosition = new Vector3(0, 1.5f, z);
			Program.Run(0.1f);
			Assert.Equal(z == 0 || z == 30, Built("HitTextLabel").activeSelf);
		}
	}
}
