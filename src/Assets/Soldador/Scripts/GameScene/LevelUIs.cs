using UnityEngine;

public class LevelUIs : MonoBehaviour
{
	public static LevelUIs Instance;

	public GameObject reviveWindow;
	public GameObject gameOverWindow;
	public GameObject ingamePanel;
	public GameObject tapToPlay;
	public GameObject loadingWindow;
	public GameObject[] controls;
	public GameObject[] signIcons;
	public bool isWrongWay;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		Delegates.OnGamePaused += GamePaused;
		Delegates.OnLevelStateChanged += OnLevelStateChanged;
	}

	void OnDisable()
	{
		Delegates.OnGamePaused -= GamePaused;
		Delegates.OnLevelStateChanged -= OnLevelStateChanged;
	}

	void OnLevelStateChanged(LevelState state)
	{
		if(state == LevelState.Timeout)
			Invoke("TimeOver", 0);
	}

	void TimeOver()
	{
		if(LevelManager.Instance.gameState != LevelState.GameOver)
			Delegates.OnLevelStateChanged(LevelState.GameOver);
	}

	public void GameOver()
	{
		ingamePanel.SetActive(false);
	}

	public void Revive()
	{
		reviveWindow.SetActive(false);
		ingamePanel.SetActive(true);
		tapToPlay.SetActive(true);
	}

	public void SetCtrl(Control from, Control to)
	{
		controls[(int)from].SetActive(false);
		controls[(int)to].SetActive(true);
	}

	public void PassSign(SignType sign, int nextInd)
	{
		for(int i = 0; i < signIcons.Length; i++)
			signIcons[i].SetActive(i == (int)sign);
		TweenAlpha.Begin(signIcons[(int)sign], .3f, 1);
		CachedComponents.Instance.signs[nextInd].gameObject.SetActive(true);
	}

	public void GamePaused(bool paused)
	{
		if(Timer.Instance)
			Timer.Instance.PauseSound(paused);
		ingamePanel.SetActive(!paused);
	}
}
