using UnityEngine;

public class Garage : MonoBehaviour
{
	public static Garage Instance;
	public UILabel priceLabel;
	int ind;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		Show(CarPrefabs.Instance.carList.FindIndex(car => car._name == GameManager.currentCar));
	}

	public void PrevCar()
	{
		Show(ind - 1);
	}

	public void NextCar()
	{
		Show(ind + 1);
	}

	public void BuyCar()
	{
		if(GameManager.UnlockCar(CarPrefabs.Instance.carList[ind]))
			Show(ind);
	}

	void Show(int i)
	{
		int count = CarPrefabs.Instance.carList.Count;
		ind = (i + count) % count;
		Car car = CarPrefabs.Instance.carList[ind];
		if(GameManager.playerCars.Contains(car._name))
		{
			GameManager.SaveSelectedCar(car);
			priceLabel.text = string.Empty;
		}
		else
			priceLabel.text = Custom.ToCurrency(car.price);
	}
}
