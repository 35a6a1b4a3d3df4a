/*
 * Store manager subclass whose purchase and failure overrides only pass straight through to the
 * base behaviour.
 */
using UnityEngine;
using WelbeVel;
using WelbeVel.IAP;

public class IAPManagers : vg_IAPManagers {

	protected override void FailPurchaseProduct (string errorMessage, IAPProduct product) {
		base.FailPurchaseProduct(errorMessage, product);
	}
	protected override void ProductPurchase(IAPProduct product) {
		base.ProductPurchase(product);
	}

}//END class IAPManagers
