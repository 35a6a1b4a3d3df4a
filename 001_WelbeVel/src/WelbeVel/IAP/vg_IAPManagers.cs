using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using WelbeVel;


namespace WelbeVel.IAP{
	public class vg_IAPManagers : Singleton<vg_IAPManagers>, IStoreListener{

		//IAPProduct class for vg_IAPManagers
		[Serializable]
		public class IAPProduct{
			public ProductType productType;
			public string productID;
			public string productIDIOS;
			public float price;
			public string readableName = "Money pack";
		}

		public List<IAPProduct> products = new List<IAPProduct>();

		public bool showDebugLog = true;		
		public OnProductPurchaseEvent onPurchase = new OnProductPurchaseEvent();
		public OnFailPurchaseProductEvent onFailPurchase = new OnFailPurchaseProductEvent();
		public onUnrecognizedPurchaseEvent onUnrecognizedPurchase = new onUnrecognizedPurchaseEvent();
		public onInitializeFailEvent onInitializeFail = new onInitializeFailEvent();
		
		protected virtual void Start () {
			if (m_StoreController == null){
				InitializePurchasing();
			}
		}


		///*****************************
		//LAYER 1: BASIC FOUNDATION
		//*****************************

	    private static IStoreController m_StoreController;          // The Unity Purchasing system.
	    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	    private bool IsInitialized(){
	        // Only say we are initialized if both the Purchasing references are set.
	        return m_StoreController != null && m_StoreExtensionProvider != null;
	    }

		private void InitializePurchasing() {
	        //If we have already connected to Purchasing ...
	        if (IsInitialized()) {
	            //... we are done here.
	            return;
	        }

	        //Create a builder, first passing in a suite of Unity provided stores.
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

			//product mapping for googleplay & apple store
			//Do this for each product specified in the list of IAPProducts

			foreach (IAPProduct p in products){
				IDs ids = new IDs();
				ids.Add(p.productIDIOS, "AppleAppStore");
        		ids.Add(p.productID, "GooglePlay");
        		builder.AddProduct(p.productID, p.productType, ids);
			}
        	//product type is set per product. there are 3 types.
        	//Consumable: Can be bought multiple times (ex: coins, gems)
        	//Non Consumable: Cnnot buy multiple times (ex: gold, premium, silver)
        	//Subscription: auto renews each month (ex: vip membership that replenishs itself each month)

			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyProduct(string productID){
			
			BuyProduct(products.FindIndex((IAPProduct p)=> {return p.productID == productID;} ));

		}//END BuyProductByID


		public void BuyProduct(int index){

	    	BuyProduct(products[index]);
		}

		public void BuyProduct(IAPProduct iapProduct){
			Product product = IsInitialized() ? m_StoreController.products.WithID(iapProduct.productID) : null; //get product to purchase

	    	try{
	        	if (IsInitialized()){
		            
		            if (product != null && product.availableToPurchase) {
		                
		                m_StoreController.InitiatePurchase(product);
		                //after initiating purchase, ProcessPurchase will be triggered
		            
		            }else{
		                FailPurchaseProduct("FAIL. Not purchasing product, either is not found or is not available for purchase", iapProduct);
		            }
		        }
		        else{
		            FailPurchaseProduct("FAIL. To initialize.", iapProduct);
		        }
	    	}catch (Exception e){
	        	FailPurchaseProduct("FAIL. Exception during purchase" + e, iapProduct);
	    	} 
		}

		protected virtual void ProductPurchase(IAPProduct product){
			if(showDebugLog){
				Debug.Log("-------- Purchasing product: " + product.productID + " --------");				
			}
			if (onPurchase != null){
				onPurchase.Invoke(product);
			}
		}

		protected virtual void FailPurchaseProduct(string errorMessage, IAPProduct product){
			if(showDebugLog){
				Debug.Log("--- FailPurchaseProduct:" + errorMessage + " product: " + product.productID + " --------");
			}

			if (onFailPurchase != null){
				onFailPurchase.Invoke(errorMessage, product);
			}
		}

		protected virtual void UnrecognizedPurchaseProduct(string errorMessage, string productID){
			if(showDebugLog){
				Debug.Log("--- UnrecognizedPurchaseProduct:" + errorMessage + " product: " + productID + " --------");
			}

			if (onUnrecognizedPurchase != null){
				onUnrecognizedPurchase.Invoke(errorMessage, productID); 
			}

		}

		public virtual void InitializeFail(string errorMessage){

			if(showDebugLog){
				Debug.Log("Initialize Failed, FailureReason:" + errorMessage);
			}

			if (onInitializeFail != null){
				onInitializeFail.Invoke(errorMessage);
			}

		}

		//*********************
		// STORE CONTROLLER
		// *********************

		//Unity IAP's override for ProcessPurchase
		//after a successful purchase the product is handed out; if not found, an unrecognized purchase is logged
	    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){


	    	IAPProduct product = products.Find((IAPProduct p)=> {return p.productID == args.purchasedProduct.definition.id;} );
	    	
	    	if(product != null){

	
				ProductPurchase(product);//item bought here through ProductPurchase

			}else{
				UnrecognizedPurchaseProduct("ProcessPurchase: FAIL. Unrecognized product:", args.purchasedProduct.definition.id);
			}

			return PurchaseProcessingResult.Complete;
	    }

	    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
			IAPProduct iapproduct = products.Find((IAPProduct p)=> {return p.productID == product.definition.id;} );
        	FailPurchaseProduct("Fail to purchase product. PurchaseFailureReason:" + failureReason, iapproduct);
	    }



	    //***********************************
		//LAYER 2: MORE STUFF
	    //***********************************

		//RESTORE PURCHASES!
		// ONLY FOR APPLE PRODUCTS & STORE KIT
		public void RestorePurchases(){
	        if (!IsInitialized()){
	            Debug.Log("RestorePurchases FAIL. Not initialized.");
	            return;
	        }

	        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer){

	            Debug.Log("RestorePurchases started ...");

		        var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
		        apple.RestoreTransactions((result) => {
		            Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
		        }); //END RestoreTransactions
	        }else{
	            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
	        }
		}//END RestorePurchases

	    
		public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
	        // Purchasing has succeeded initializing. Collect our Purchasing references.
	        if(showDebugLog){
				Debug.Log("OnInitialized: PASS");
	        }

	        // Overall Purchasing system, configured with products for this application.
	        m_StoreController = controller;
	        // Store specific subsystem, for accessing device-specific store features.
	        m_StoreExtensionProvider = extensions;
    	}


		//OnInitializeFailed(InitializationFailureReason) method 
		//gets called if InitializeFailureReason is not susccessful
		public void OnInitializeFailed(InitializationFailureReason error){
	        	InitializeFail(error.ToString());

		}
		
	}//END vg_IAPManagers
}//END WelbeVel
