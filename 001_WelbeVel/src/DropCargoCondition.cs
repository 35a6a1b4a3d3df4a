/*
 * Listens to a set of CargoTrigger zones and sets IsConditionMet once the total number of
 * deliveries reaches _targetAmount. For a WIN condition, it also posts drop-off landmarks through
 * the Mission on the same object. Each delivery spends a WaterIndicator charge when one is present
 * and reports a hit for achievements.
 */
using UnityEngine;

public class DropCargoCondition : MissionCondition
{
	public CargoTrigger[] _triggers;
	public int _targetAmount = 1;

	int _hits = 0;

	static int ConditionCount = 0;

	private int _conditionID;
	private Mission Parent;

	void Start()
	{
		Parent = GetComponent<Mission>();
		_conditionID = ConditionCount++;

		int counter = 0;

		foreach (var trigger in _triggers)
		{
			counter++;

			trigger.CargoReceived += OnCargoReceived;
			if (Parent != null && Type == ConditionType.WIN)
			{
				// Start builds IDs from a 1-based running counter, so the first trigger gets an ID
				// such as DropOff0_1.
				Parent.AddLandMark("DropOff" + _conditionID + "_" + counter, trigger.transform.position, MissionType.Drop);
			}
		}
	}

	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		foreach (var trigger in _triggers)
		{
			trigger.CargoReceived -= OnCargoReceived;
		}
	}

	void OnCargoReceived(CargoTrigger trigger)
	{
		_hits++;

		if (_hits >= _targetAmount)
		{
			// When a Mission on this object is listening, this line runs its Win or Lose handler
			// at once, before the steps below.
			IsConditionMet = true;
		}

		UpdateIndicator();

		GameObject.Find("AchievementManager").GetComponent<Achievements>().OnHitTarget();

		if (Parent != null && Type == ConditionType.WIN)
		{
			Parent.AddLandMark("DropOff" + _conditionID + "_" + trigger.ID, trigger.transform.position, MissionType.Drop);
		}
	}

	void UpdateIndicator()
	{
		WaterIndicator indicator = GetComponent<WaterIndicator>();
		if (indicator != null)
		{
			indicator.SpendCharge();
		}
	}
}
