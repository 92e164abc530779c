using UnityEngine;

public class IABSkuInfo : MonoBehaviour
{
	public string id;
	public string price;
	public string title;
	public int ind;
	public UILabel titleLabel;
	public UILabel priceLabel;

	public void Set()
	{
		titleLabel.text = title;
		priceLabel.text = price;
	}
}
