using Xunit;

public class GarageTests : GameTest
{
	[Fact]
	public void TheMenuCountsTheMoneyUpAndBuyingTheShownCarPaysAndSelectsIt()
	{
		Menu();
		Program.Run(1);
		Assert.Equal("1,999,999,999 ", Program.Text("Money"));
		Program.Tap("NextCar");
		Assert.Equal("150,000", Program.Text("Price"));
		Garage.Instance.BuyCar();
		Program.Run(0.5f);
		Assert.InRange(long.Parse(Program.Text("Money")), 1, 1999849998);
		Program.Run(0.6f);
		Assert.Equal("1,999,849,999 ", Program.Text("Money"));
		Assert.Equal("1999849999", GameManager.userinfo["para"]);
		Assert.Equal("", Program.Text("Price"));
		Assert.Equal(new[] { CarName.Sirocco, CarName.Corsa }, ES2.LoadList<CarName>("arabalari"));
		Assert.Equal(CarName.Corsa, ES2.Load<CarName>("seciliaraba"));
	}

	[Fact]
	public void WithoutMoneyNothingIsBoughtAndTheGarageWrapsSelectingOnlyOwnedCars()
	{
		Menu();
		GameManager.UpdateUserInfo("para", "1000");
		Program.Tap("PrevCar");
		Assert.Equal("150,000", Program.Text("Price"));
		Garage.Instance.BuyCar();
		Program.Run(0.1f);
		Assert.Equal("150,000", Program.Text("Price"));
		Assert.Equal("1000", GameManager.userinfo["para"]);
		Assert.Equal(new[] { CarName.Sirocco }, ES2.LoadList<CarName>("arabalari"));
		Assert.Equal(CarName.Sirocco, GameManager.currentCar);
		Program.Tap("NextCar");
		Assert.Equal("", Program.Text("Price"));
	}
}
