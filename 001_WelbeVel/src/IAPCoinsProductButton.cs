/*
 * Shows the coin amount in coinsText after the base button setup in Awake; its purchase-completion
 * override does nothing further.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.IAP;

public class IAPCoinsProductButton : vg_IAPProductButton {
	public int coins;
	public Text coinsText;

	// Use this for initialization
	protected override void Awake () {

		base.Awake();
		if (coinsText != null)
			coinsText.text = "" + coins;
	}
	
	protected override void ProductPurchase (vg_IAPManagers.IAPProduct product) {
	}
}
