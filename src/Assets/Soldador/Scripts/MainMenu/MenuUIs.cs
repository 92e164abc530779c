using UnityEngine;

public class MenuUIs : MonoBehaviour
{
	public static MenuUIs Instance;
	public GameObject syncingProfile;
	public GameObject askSyncWindow;
	public GameObject wrongUserWindow;

	void Awake()
	{
		Instance = this;
	}

	public void SyncingProfile(bool syncing)
	{
		syncingProfile.SetActive(syncing);
	}

	public void AskUserSync()
	{
		askSyncWindow.SetActive(true);
	}

	public void WarnWrongUser()
	{
		wrongUserWindow.SetActive(true);
	}
}
