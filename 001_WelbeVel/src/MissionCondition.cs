/*
 * Base class for mission conditions: Type tells Mission which handler to attach, and the protected
 * setter of IsConditionMet raises ConditionStatusChanged only when the value actually changes, so
 * a handler must be subscribed by then.
 */
using UnityEngine;
using System;

public abstract class MissionCondition : MonoBehaviour
{
	public enum ConditionType
	{
		SECONDARY,
		WIN,
		LOSE,
	}

	public event Action<bool> ConditionStatusChanged;
	public ConditionType Type;
	bool _isConditionMet = false;
	public bool IsConditionMet
	{
		get
		{
			return _isConditionMet;
		}
		protected set
		{
			if (_isConditionMet == value)
				return;

			_isConditionMet = value;
			ConditionStatusChanged(_isConditionMet);
		}
	}
}
