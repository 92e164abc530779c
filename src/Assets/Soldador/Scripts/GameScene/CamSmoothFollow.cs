using UnityEngine;

public class CamSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 6;
	public float height = 2;

	void LateUpdate()
	{
		if(!target)
			return;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.rotation = target.rotation;
	}
}
