/*
 * Writes the money amount into moneyText once the base setup in Awake has run; the
 * purchase-completion override adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

using WelbeVel.IAP;

public class IAPMoneyProductButton : vg_IAPProductButton {
	public int productPurchaseMessage;
	public int money;
	public Text moneyText;

	// Use this for initialization
	protected override void Awake () {
		base.Awake();
		if (moneyText != null)
			moneyText.text = "" + money;
	}
	
	protected override void ProductPurchase (vg_IAPManagers.IAPProduct product) {
	}
}
