using System.Linq;
using Xunit;

public class StoreTests : GameTest
{
	static string Msg()
	{
		return Built("MsgTitle").GetComponent<UILabel>().text + " " + Built("MsgText").GetComponent<UILabel>().text;
	}

	[Fact]
	public void WithProductsTheStoreListsOneItemEachInTheGrid()
	{
		Menu();
		foreach(string id in new[] { "coins", "car" })
			IABManager.Instance.IABinventory[id] = new IABManager.IABProduct { id = id, price = "$" + id.Length, title = id.ToUpper() };
		IABManager.Instance.inventoryReady = true;
		Built("Store").SetActive(true);
		IABSkuInfo[] items = Built("Store").GetComponentsInChildren<IABSkuInfo>();
		Assert.Equal(new[] { "COINS $5", "CAR $3" }, items.Select(i => i.titleLabel.text + " " + i.priceLabel.text));
		Assert.NotEqual(items[0].transform.localPosition, items[1].transform.localPosition);
		Assert.False(Built("LoadingProducts").activeSelf);
	}

	[Fact]
	public void WithNoProductsTheStoreTriesEachSecondAndAfter8ShowsTheLoadError()
	{
		Menu();
		Built("Store").SetActive(true);
		Program.Run(7.5f);
		Assert.True(Built("LoadingProducts").activeSelf);
		Assert.False(Built("MsgWindowPanel").activeSelf);
		Program.Run(1);
		Assert.False(Built("LoadingProducts").activeSelf);
		Assert.StartsWith("ERROR! An error ocurred while loading products", Msg());
	}

	[Fact]
	public void PurchaseResultsShowSuccessCancelledErrorWithOrderOrFailed()
	{
		Menu();
		Built("Store").SetActive(true);
		foreach(var (ok, code, text) in new[] { (true, 0, "TRANSACTION SUCCEEDED!"), (false, -1005, "TRANSACTION INTERRUPTED"), (false, 900, "order number: A-17."), (false, 1, "has been failed") })
		{
			IABSkus.Instance.PurchaseSucceeded(ok, code, "A-17");
			Assert.Contains(text, Msg());
		}
		Assert.False(Built("LoadingProducts").activeSelf);
		Assert.True(Built("MsgWindowPanel").activeSelf);
	}
}
