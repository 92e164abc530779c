using UnityEngine;

public class MoneyCount : MonoBehaviour
{
	public static MoneyCount Instance;
	UILabel label;

	void Awake()
	{
		Instance = this;
		label = GetComponent<UILabel>();
	}

	void Start()
	{
		UpdateMoney();
	}

	public void UpdateMoney()
	{
		GameManager.Instance.Counter(label, Custom.ToUInt32(GameManager.userinfo["para"]));
	}
}
