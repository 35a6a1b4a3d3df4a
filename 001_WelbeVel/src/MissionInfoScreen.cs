using UnityEngine;
using UnityEngine.UI;

public class MissionInfoScreen : MonoBehaviour
{
	public MissionInfo _missionInfo;
	public Text _titleLabel;
	public Text _moneyLabel;

	void OnEnable()
	{
		if (_titleLabel != null && _missionInfo != null)
			_titleLabel.text = _missionInfo._title;
	}

	// Called while the screen is still inactive, so the amount is shown at once.
	public void AddMoneyEffect(int money)
	{
		_moneyLabel.text = Gold.Format(money);
	}
}
