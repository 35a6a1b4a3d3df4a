/*
 * Declares serializable UnityEvent types raised by the store manager and product buttons: a
 * purchased product, a failure message with its product, an unrecognized purchase's message and
 * product ID, and an initialization failure message.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using WelbeVel;

namespace WelbeVel.IAP {
    [Serializable]
    public class OnProductPurchaseEvent : UnityEvent<WelbeVel.IAP.vg_IAPManagers.IAPProduct>{} //OnPurchaseEvent

    [Serializable]
    public class OnFailPurchaseProductEvent : UnityEvent<string,WelbeVel.IAP.vg_IAPManagers.IAPProduct>{} // OnFailPurchaseEvent(string errorMessage, WelbeVel.IAP.vg_IAPManagers.IAPProduct product)

    [Serializable]
    public class onUnrecognizedPurchaseEvent : UnityEvent<string,string>{} //OnUnrecognizedPurchaseEvent(string errorMessage, string productID)

    [Serializable]
    public class onInitializeFailEvent : UnityEvent<string>{} //OnInitializeFailEvent(string errorMessage)
}
