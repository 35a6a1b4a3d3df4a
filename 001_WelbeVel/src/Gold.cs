using UnityEngine;
using System;
using System.Globalization;

public class Gold : MonoBehaviour
{
	private int _amount;

	public event Action<int> AmountChanged;

	public void Add(int amount)
	{
		_amount += amount;
		if (AmountChanged != null)
			AmountChanged(_amount);
	}

	public bool Remove(int amount)
	{
		if (_amount < amount)
			return false;

		_amount -= amount;
		if (AmountChanged != null)
			AmountChanged(_amount);
		return true;
	}

	public static string Format(int amount)
	{
		return amount.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
