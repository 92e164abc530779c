using UnityEngine;

public class Vehicle : MonoBehaviour
{
	public Car car = new Car();
}
