using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using WelbeVel;

namespace WelbeVel.IAP {
    public class vg_IAPProductButton : MonoBehaviour,IPointerClickHandler{

        public int IAPProductIndex;
        [Space]
        public Text readableNameText;
        public Text priceText;
        [Space]
        public OnProductPurchaseEvent onPurchase = new OnProductPurchaseEvent();
        public OnFailPurchaseProductEvent onFailPurchase = new OnFailPurchaseProductEvent();

        public WelbeVel.IAP.vg_IAPManagers.IAPProduct IAPProduct{
            get{
                    
                if(Singleton<vg_IAPManagers>.instance == null){ return null;}
                if ( Singleton<vg_IAPManagers>.instance.products.Count <= IAPProductIndex){return null;}

                return Singleton<vg_IAPManagers>.instance.products[IAPProductIndex];
            }
        }


        //only want to click once
        private bool onClick = false;

        protected virtual void Awake() {

            vg_IAPManagers managers = Singleton<vg_IAPManagers>.instance; 

            //note, you want literally every IAP product to throw into onPurchase event to modify PlayerPrefs in in a controlled way
            //you can then modify PlayerPrefs across everything after the event passes
            //basically, you must modify the event indivually for each script OR you can set it here so it modifies your code. 
            //modifying the event here is basically the foolproof way. 
            if(managers == null || IAPProduct == null){return;}


            managers.onPurchase.AddListener(OnProductPurchase);
            managers.onFailPurchase.AddListener(OnFailPurchaseProduct);
            managers.onUnrecognizedPurchase.AddListener((string a,string b)=>{onClick = false;});

            if(readableNameText != null){
                readableNameText.text = IAPProduct.readableName;
            }

            if(priceText != null){
                priceText.text = IAPProduct.price.ToString();
            }
        }//END ProductButton 


        //OVERRIDE ONCLICK (AND ONPOINTERCLICK) TO GET BUTTON TO WORK. 
        //THE DEFAULT ONPOINTERCLICK IS JUST TO BUY PRODUCT BY CALLING IAPMANAGERS'S BUYPRODUCT OVERLOAD
        public virtual void OnPointerClick(PointerEventData eventData){
            if(IAPProduct != null && onClick == false){
                onClick = true;
                Singleton<vg_IAPManagers>.instance.BuyProduct(IAPProduct);
            }
        }

        //Never overriden, do not use virtual him: make an overload function
        protected void OnProductPurchase(WelbeVel.IAP.vg_IAPManagers.IAPProduct product){
              //checks to make sure it fired once.
            if(IAPProduct == product){
                if (onPurchase != null && onClick == true){
                    onPurchase.Invoke(product);
                }
                ProductPurchase(product);
                onClick = false;
            }

        }

        //Never overriden, do not use virtual. Make an overload
        protected void OnFailPurchaseProduct(string errorMessage, WelbeVel.IAP.vg_IAPManagers.IAPProduct product){
            if(IAPProduct == product && onClick == true){  
                if(onFailPurchase != null){
                    onFailPurchase.Invoke(errorMessage, product);
                }
                FailPurchaseProduct(errorMessage, product);
                onClick = false;
            }
        }

        protected virtual void ProductPurchase(WelbeVel.IAP.vg_IAPManagers.IAPProduct product){
        }

        protected virtual void FailPurchaseProduct(string errorMessage, WelbeVel.IAP.vg_IAPManagers.IAPProduct product){
        }

    }//END vg_IAPProductButton
}//END WelbeVel
