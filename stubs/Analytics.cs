// Stand-in for the game's analytics service: screens are only logged.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static Analytics Instance;

	void Awake()
	{
		Instance = this;
	}

	public void TrackScreen(string screenName)
	{
		Debug.Log("Analytics screen: " + screenName);
	}
}
