/*
 * Shows remaining charges as "left/total", for example "4/5" after one SpendCharge; each call
 * lowers the count by one and relabels.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaterIndicator : MonoBehaviour {
	// Objects
	public GameObject _indicatorGO;
	public Text _label;

	public int _charges = 5;
	private int _chargesLeft = 5;

	public void SpendCharge() {
		_chargesLeft--;
		UpdateLabel();
	}

	void Start() {
		_indicatorGO.SetActive( true );
		UpdateLabel();
	}

	private void UpdateLabel() {
		_label.text = _chargesLeft + "/" + _charges;
	}
}
