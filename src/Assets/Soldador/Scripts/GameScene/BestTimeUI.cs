using UnityEngine;

public class BestTimeUI : MonoBehaviour
{
	public static BestTimeUI Instance;
	UILabel label;

	void Awake()
	{
		Instance = this;
		label = GetComponent<UILabel>();
	}

	public void ShowBest()
	{
		label.text = Custom.Time2String(Custom.Time2Long(LevelManager.Instance.bestTrialTime));
	}
}
