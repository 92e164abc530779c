using UnityEngine;

[System.Serializable]
public class Car
{
	public CarName _name;
	public long price;
	public GameObject playerPrefab;
}
