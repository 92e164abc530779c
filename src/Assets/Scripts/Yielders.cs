using UnityEngine;
using System.Collections.Generic;

public static class Yielders
{
	static Dictionary<float, WaitForSeconds> cache = new Dictionary<float, WaitForSeconds>();

	public static WaitForSeconds Get(float seconds)
	{
		WaitForSeconds wait;
		if(!cache.TryGetValue(seconds, out wait))
		{
			wait = new WaitForSeconds(seconds);
			cache.Add(seconds, wait);
		}
		return wait;
	}
}
