// Stand-in for the game's Google Play billing bridge: there is no store here, so the inventory stays empty.
using System.Collections.Generic;
using UnityEngine;

public class IABManager : MonoBehaviour
{
	public class IABProduct
	{
		public string id;
		public string price;
		public string title;
	}

	public static IABManager Instance;
	public Dictionary<string, IABProduct> IABinventory = new Dictionary<string, IABProduct>();
	public bool inventoryReady;

	void Awake()
	{
		Instance = this;
	}

	public void GetProductsFromServer()
	{
		Debug.Log("IABManager: no store to ask for products");
	}
}
