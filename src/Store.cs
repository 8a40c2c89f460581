/*
 * Runs the in-app purchase screen through the Prime31 Google billing plugin. Awake opens the store
 * UI behind a loading screen and Start initialises billing; after that the plugin's events drive
 * everything. Billing support triggers an inventory query, whose result fills the price and coin
 * labels and restores the ads-removed state, and a successful purchase grants coins, saves them
 * and syncs the user. Handlers are attached in OnEnable and detached in OnDisable, and HideStore
 * destroys the object, so each opening uses a fresh instance. The loading screen belongs to
 * ScriptHandler in MainMenu and to GroundScriptHandler in any other scene.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
public class Store : MonoBehaviour {

	public static Store instance;
	
	public GameObject storeUi;

	public GameObject removeAdsPurchasedObject;
	public GameObject removeAdsBuyButton;
	public UILabel[] Product_Costs;
	public UILabel[] Product_Title;
	public GameObject storeErrorPopup;
	public UILabel _popupTitle;
	public UILabel _popupContent;
	/// <summary>
	/// Inventory from the last successful query; OnPurchaseSuccess reads titles from it by list
	/// position, so it must be filled before any purchase completes.
	/// </summary>
	List<GoogleSkuInfo> skusInfoForPurchasse;
	bool CanStayinStore;
	string productId;
	/// <summary>
	/// Page to return to when the error popup closes.
	/// </summary>
	string pageFrom = string.Empty;

	/// <summary>
	/// Coin amounts parsed from the SKU titles for pack1, pack2 and removeads, in that order; each
	/// stays 0 until a query succeeds.
	/// </summary>
	int[] _coinsArray = new int[3];
	void Awake(){
		// ShowStore runs in Awake rather than Start so the loading screen is already up when
		// billing initialisation begins.
		instance = this;
		ShowStore ();
	}
	// Use this for initialization
	void Start () {
		Init_iAB();
	}

	void Init_iAB(){
		string key = "your public key from the Android developer portal here";
		key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
	}
	void Query_iAB()
	{
		// These product ids must match the ids compared in OnProductQuery, OnPurchaseSuccess and
		// ButtonEvent.
		string[] skus = { "pack1", "pack2", "removeads" };
		GoogleIAB.queryInventory( skus );
	}
	public void OnProductQuery(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ){

		// SKUs are matched by id, not by position. For pack1 and pack2 the coin amount is the
		// title's first space-separated word, so a title that begins with 500 gives 500; for
		// removeads it is the fourth word. int.Parse throws if that word is not a number.
		for (int count=skus.Count,i=0; i<count; i++) {
			
			if (skus[i].productId == "pack1") {
				Product_Costs[0].text = skus[i].price.ToUpper();
				_coinsArray[0] = int.Parse(skus[i].title.Split(' ')[0]);
				Product_Title[0].text = CONTROLLER.NumberSystem(_coinsArray[0]);
			}
			else if (skus[i].productId == "pack2") {
				Product_Costs[1].text = skus[i].price.ToUpper();
				_coinsArray[1] = int.Parse(skus[i].title.Split(' ')[0]);
				Product_Title[1].text = CONTROLLER.NumberSystem(_coinsArray[1]);
			}
			else if (skus[i].productId == "removeads") {
				Product_Costs[2].text = skus[i].price.ToUpper();

				_coinsArray[2] = int.Parse(skus[i].title.Split(' ')[3]);
				Product_Title[2].text = CONTROLLER.NumberSystem(_coinsArray[2]);
			}

		}

		// Each listed purchase sets the ads flag and saves it: removeads turns the flag on and any
		// other product turns it off, so with several entries the last one decides. An empty list
		// leaves the flag unchanged.
		for (int count=purchases.Count,i=0; i<count; i++) {

			if (purchases[i].productId == "removeads") {
				NGUITools.SetActive(removeAdsBuyButton, false);
				NGUITools.SetActive(removeAdsPurchasedObject, true);
				UserProfile.is_ads_removed = true;
				PlayerPrefsManager.Save_iAP();
			}else{
				NGUITools.SetActive (removeAdsBuyButton, true);
				NGUITools.SetActive (removeAdsPurchasedObject, false);
				UserProfile.is_ads_removed = false;
				PlayerPrefsManager.Save_iAP ();
			}
		}

		skusInfoForPurchasse = skus;

		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.HideLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.HideLoadingScreen();
		}
	}
	
	public void OnPurchaseSuccess(GooglePurchase _purchase)
	{
		AnalyticsController.LogEvent("Store", "Menu_PurchaseSuccess");

		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.HideLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.HideLoadingScreen();
		}

			// Removing ads also grants the coins parsed for removeads, then runs the same save,
			// refresh and sync steps as the coin packs.
			if (_purchase.productId == "removeads") {
				NGUITools.SetActive(removeAdsBuyButton, false);
				NGUITools.SetActive(removeAdsPurchasedObject, true);
				UserProfile.is_ads_removed = true;
				PlayerPrefsManager.Save_iAP();

			int coins = 0;
			string _coins = skusInfoForPurchasse[2].title.Split(' ')[3];
			coins = _coinsArray[2];
			UserProfile.Coins += coins;
			UserProfile.EarnedCoins += coins;
			PlayerPrefsManager.SaveCoins();
			
			if (Application.loadedLevelName == "MainMenu") {
				ScriptHandler.Instance.mainMenu.SetCoins();
			}
			StartCoroutine (PHPManager.Instance.UserSync ());
			}else{


			int coins = 0;
			// An unknown product id leaves coins at 0, but the save and the sync still run.
			if (_purchase.productId == "pack1") {

				string _coins = skusInfoForPurchasse[0].title.Split(' ')[0];
				coins = _coinsArray[0];
			}else if(_purchase.productId == "pack2"){
				
				string _coins = skusInfoForPurchasse[1].title.Split(' ')[0];
				coins = _coinsArray[1];
			}
			UserProfile.Coins += coins;
			UserProfile.EarnedCoins += coins;
			PlayerPrefsManager.SaveCoins();

			if (Application.loadedLevelName == "MainMenu") {
				ScriptHandler.Instance.mainMenu.SetCoins();
			}
			StartCoroutine (PHPManager.Instance.UserSync ());
		}
	}

	public void ShowStore() 
	{
		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.ShowLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.ShowLoadingScreen();
		}

		// The current page is stored so HideStore can restore it when the store closes.
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = "storepage";
		NGUITools.SetActive(storeUi, true);
		
		MoPubAndEventListener.Instance.showTheBannerAd();
	}
	
	public void HideStore()
	{
		// Closing swaps the banner for an interstitial, restores the previous page and then
		// destroys this object, which also detaches the billing handlers through OnDisable.
		MoPubAndEventListener.Instance.hideTheBannerAd();
		MoPubAndEventListener.Instance.showTheInterestialAd();
		NGUITools.SetActive(storeUi, false);
		CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
		DestroyImmediate(gameObject);
		if( Application.loadedLevelName == "Ground" )
		{
			GameOverScreen.instance.EnableCamera();
		}
	}

	public void ShowErrorPopup(string _title, string _content){
		
		AnalyticsController.LogEvent("Store", "Menu_PurchaseFail");

		_popupTitle.text = _title.ToUpper();
		_popupContent.text = _content;

		// While the popup is open, CurrentPage is cleared and the back button is disabled.
		pageFrom = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = string.Empty;
		CONTROLLER.canPressBackBtn = false;
		
		NGUITools.SetActive(storeErrorPopup, true);
	}
	public void HideErrorPopup(){
		
		NGUITools.SetActive(storeErrorPopup, false);
		CONTROLLER.CurrentPage = pageFrom;
		// CanStayinStore is only ever assigned false, so dismissing the popup always closes the
		// store.
		if (!CanStayinStore) {
			HideStore();
		}
	}

	public void ButtonEvent()
	{
		// The name of the clicked NGUI object picks the product. Each branch shows the loading
		// screen, which the success or failure handler later hides.
		var name = UICamera.selectedObject.name;
		
		if( name == "Product 1" )
		{
			if (Application.loadedLevelName == "MainMenu") {
				
				ScriptHandler.Instance.ShowLoadingScreen();
				
			} else {
				
				GroundScriptHandler.Instance.ShowLoadingScreen();
			}
			GoogleIAB.purchaseProduct( "pack1" );	
		}
		else if( name == "Product 2" )
		{
			if (Application.loadedLevelName == "MainMenu") {
				
				ScriptHandler.Instance.ShowLoadingScreen();
				
			} else {
				
				GroundScriptHandler.Instance.ShowLoadingScreen();
			}
			GoogleIAB.purchaseProduct( "pack2" );	
		}
		else if( name == "Product 3" )
		{
			if (Application.loadedLevelName == "MainMenu") {
				
				ScriptHandler.Instance.ShowLoadingScreen();
				
			} else {
				
				GroundScriptHandler.Instance.ShowLoadingScreen();
			}
			GoogleIAB.purchaseProduct( "removeads" );	
		}
	}

	void OnEnable()
	{
		// Listen to all impossible-to-miss events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}


	void billingSupportedEvent()
	{
		// Billing support is the signal to query inventory; no query is made before it arrives.
		Debug.Log( "billingSupportedEvent" );
		Query_iAB();
	}


	void billingNotSupportedEvent( string error )
	{
		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.HideLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.HideLoadingScreen();
		}
		Debug.Log( "billingNotSupportedEvent: " + error );
		CanStayinStore = false;
		ShowErrorPopup ("In-App Not Supported", "Billing API version is not supported for the type requested. Required Android In-App Billing V3");
	}


	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		OnProductQuery (purchases, skus);
	}


	void queryInventoryFailedEvent( string error )
	{
		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.HideLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.HideLoadingScreen();
		}
		Debug.Log( "queryInventoryFailedEvent: " + error );
		CanStayinStore = false;
		ShowErrorPopup ("Store Error", error);
	}


	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}


	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		OnPurchaseSuccess (purchase);
		// Coin packs are consumed after being credited so they can be bought again; removeads
		// stays owned, so later queries still report it.
		if (purchase.productId != "removeads") {
			GoogleIAB.consumeProduct (purchase.productId);
		}
	}


	void purchaseFailedEvent( string error, int response )
	{
		if (Application.loadedLevelName == "MainMenu") {
			
			ScriptHandler.Instance.HideLoadingScreen();
			
		} else {
			
			GroundScriptHandler.Instance.HideLoadingScreen();
		}
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		// Only code 7 shows a popup; every other failure just hides the loading screen.
		if (response == -1005) {//OPERATION_CANCELLED

		} else if (response == 7) { // Item Already Purchased
			ShowErrorPopup ("Store Error", "You are not authorized to purchase this item. Kindly reinstall this game from Google Play store.");
		} else {
		}
	}


	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}


	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}
