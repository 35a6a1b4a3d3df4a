/*
 * Counts hits and misses; with the defaults, the hit check passes on the second hit and the miss
 * check on the second miss (2 > 3 - 2).
 */
using UnityEngine;

public class ChargesCondition : MonoBehaviour
{
	public GameObject[] _fires;

	public int _charges = 3;
	public int _objectives = 2;

	int _misses = 0;
	int _hits = 0;

	public void OnHit()
	{
		_hits += 1;
		if (_hits >= _objectives)
		{

		}
	}

	public void OnMiss()
	{
		_misses += 1;
		if (_misses > (_charges - _objectives))
		{

		}
	}
}
