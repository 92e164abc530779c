using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
	[Fact]
	public void FirstStartCreatesTheDefaultProfileAndALaterStartReadsBackTheChanges()
	{
		Menu();
		Assert.Equal("1999999999", GameManager.userinfo["para"]);
		Assert.Equal("0", GameManager.userinfo["oynandi"]);
		Assert.Equal("False", GameManager.userinfo["serverSynced"]);
		Assert.Equal(new[] { CarName.Sirocco }, GameManager.playerCars);
		Assert.Equal(CarName.Sirocco, GameManager.currentCar);
		Assert.Equal(1f, GameManager.Instance.volume);
		Assert.True(GameManager.Instance.soundActive);
		Assert.Equal(Control.Auto, GameManager.Instance.ctrl);

		GameManager.Instance.SetDefaultUser("p1", "Ayse");
		GameManager.UpdateUserInfo("para", "7000");
		GameManager.IncreaseGameCount();
		GameManager.hiScores["lb_Arena"] = 42;
		GameManager.SaveHiScores();
		Engine.Reset();
		GameManager.hiScores.Clear();
		Scenes.Register();
		Menu();

		Assert.Equal("p1", GameManager.userinfo["kullanici_id"]);
		Assert.Equal("Ayse", GameManager.userinfo["isim"]);
		Assert.Equal("7000", GameManager.userinfo["para"]);
		Assert.Equal("1", GameManager.userinfo["oynandi"]);
		Assert.Equal(42, GameManager.hiScores["lb_Arena"]);
		Assert.Equal(GameManager.Instance.gyroDefaultSens, GameManager.Instance.gyroSensitivity, 4);
	}
}
