using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public static CameraControl Instance;
	public Camera[] cameras;
	public int currentCamInd;

	void Awake()
	{
		Instance = this;
	}

	public void SwitchCam()
	{
		currentCamInd = (currentCamInd + 1) % cameras.Length;
		for(int i = 0; i < cameras.Length; i++)
			cameras[i].enabled = i == currentCamInd;
	}
}
