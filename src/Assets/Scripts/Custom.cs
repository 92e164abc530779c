using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

public static class Custom
{
	public static GameObject CreateObject(GameObject prefab, Transform parent = null)
	{
		GameObject obj = (GameObject)GameObject.Instantiate(prefab);
		obj.transform.parent = parent;
		obj.SetActive(true);
		return obj;
	}

	public static void DebugLog(string msg)
	{
		Debug.Log(msg);
	}

	public static string ToString(object value)
	{
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	public static int ToInt32(string value)
	{
		return Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}

	public static uint ToUInt32(string value)
	{
		return Convert.ToUInt32(value, CultureInfo.InvariantCulture);
	}

	public static string ToCurrency(long value)
	{
		return value.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string ClearStr(string value)
	{
		return value.Trim().ToLowerInvariant();
	}

	public static Transform SearchHierarchyForBone(Transform current, string name)
	{
		if(current.name == name)
			return current;
		for(int i = 0; i < current.childCount; i++)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			if(found != null)
				return found;
		}
		return null;
	}

	public static string ToHit(float hits)
	{
		return ToString(Mathf.FloorToInt(hits));
	}

	public static string ToDistanceFormat(float metres)
	{
		return ToString(Mathf.RoundToInt(metres)) + " m";
	}

	public static long Time2Long(float seconds)
	{
		return Mathf.RoundToInt(seconds * 1000);
	}

	public static string Time2String(long ms)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0:00}'{1:00}.{2:000}", ms / 60000, ms / 1000 % 60, ms % 1000);
	}

	public static bool IsPassTime(string date, double seconds)
	{
		return (DateTime.Now - DateTime.Parse(date)).TotalSeconds >= seconds;
	}

	public static string[] ConvertToServerCars(List<CarName> cars)
	{
		return cars.ConvertAll(car => ToString(car)).ToArray();
	}

	public static List<CarName> ConvertToLocalCars(string[] names)
	{
		List<CarName> cars = new List<CarName>();
		foreach(string name in names)
		{
			if(Enum.IsDefined(typeof(CarName), name))
				cars.Add((CarName)Enum.Parse(typeof(CarName), name));
		}
		return cars;
	}

	public static string GetMd5Hash(string input)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(input)));
	}

	public static bool VerifyMd5Hash(string input, string hash)
	{
		return string.Equals(GetMd5Hash(input), hash, StringComparison.OrdinalIgnoreCase);
	}
}
