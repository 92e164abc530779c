using UnityEngine;

public class MsgWindow : MonoBehaviour
{
	public static MsgWindow Instance;
	public GameObject window;
	public UILabel titleLabel;
	public UILabel msgLabel;

	void Awake()
	{
		Instance = this;
	}

	public void ShowMessage(string msg, string title)
	{
		msgLabel.text = msg;
		titleLabel.text = title;
		window.SetActive(true);
	}
}
