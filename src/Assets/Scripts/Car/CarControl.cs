using UnityEngine;

public class CarControl : MonoBehaviour
{
	public int gearInput;
	public float steerInput;
	public float motorInput;
	public float brakeInput;
	public float handbrakeInput;
	public bool gasPressed;
	public bool brakePressed;
	public bool arrowLeftPressed;
	public bool arrowRightPressed;
	public int currentPointInd;
	public Transform CenterOfMass;

	void Start()
	{
		if(CachedComponents.Instance.waypoints != null)
			currentPointInd = CachedComponents.Instance.waypoints.Length - 1;
	}

	void Update()
	{
		float v = 0;
		if(gasPressed)
			v = 1;
		else if(brakePressed)
			v = -1;

		float h = 0;
		if(arrowRightPressed)
			h = 1;
		else if(arrowLeftPressed)
			h = -1;
		else if(Input.gyro.enabled)
			h = Input.acceleration.x * GameManager.Instance.gyroSensitivity;

		LevelManager.SendInput(this, false, v, h);
	}

	public void Refresh()
	{
		rigidbody.velocity = Vector3.zero;
		gasPressed = false;
		brakePressed = false;
		arrowLeftPressed = false;
		arrowRightPressed = false;
		gearInput = 0;
		steerInput = 0;
		motorInput = 0;
		brakeInput = 0;
		handbrakeInput = 0;
	}
}
