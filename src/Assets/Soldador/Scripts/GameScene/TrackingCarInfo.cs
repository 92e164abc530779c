using UnityEngine;

public class TrackingCarInfo : MonoBehaviour
{
	public int currentWaypoint;

	public void SetWaypoint(int index)
	{
		currentWaypoint = index;
	}
}
