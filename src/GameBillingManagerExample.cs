/*
 * Wraps the Android in-app purchase manager for five consumable products and turns them into
 * ScoreManager bonuses. init registers the SKUs and event listeners, then loads the store. When
 * setup finishes, product details are fetched, and a successful fetch consumes any SKU the
 * inventory still reports as owned and marks the class initialized. Every bonus follows the path
 * purchase success, then consume, then consume success, then the score change. So a reward lands
 * only after a consume is reported successful, including purchases left unconsumed earlier. All
 * state is static and shared by every caller.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameBillingManagerExample : MonoBehaviour {

	/// <summary>
	/// SKU strings sent to the store; the switch statements below match on these same constants, so
	/// renaming one here changes both the request and the dispatch.
	/// </summary>
	public const string pink_ratex2 				= "pink_ratex2";
	public const string total_likex2 				= "total_likex2";
	public const string gold_handx25				= "gold_handx25";
	public const string gold_handx5 				= "gold_handx5";
	public const string static_like 				= "static_like";
	/// <summary>
	/// Handed to loadStore when init runs.
	/// </summary>
	public const string base64EncodedPublicKey 		= "YOUR_BASE64_ENCODED_PUBLIC_KEY";

	/// <summary>
	/// Guards init so the products and the three listeners are registered once per process; set
	/// only after loadStore has been called.
	/// </summary>
	private static bool ListnersAdded	= false;
	
	private static Dictionary<string, int> kn;
	
	private static Dictionary<string, int> ko;
	
	/// <summary>
	/// Call before purchase or consume; a second call returns at once without touching the store.
	/// </summary>
	public static void init() {
		
		if(ListnersAdded) {
			return;
		}
		
		
		AndroidInAppPurchaseManager.instance.addProduct (GameBillingManagerExample.pink_ratex2);
		AndroidInAppPurchaseManager.instance.addProduct (GameBillingManagerExample.total_likex2);
		AndroidInAppPurchaseManager.instance.addProduct (GameBillingManagerExample.gold_handx25);
		AndroidInAppPurchaseManager.instance.addProduct (GameBillingManagerExample.gold_handx5);
		AndroidInAppPurchaseManager.instance.addProduct (GameBillingManagerExample.static_like);
		
		//Event Use to check purchaseresult
		AndroidInAppPurchaseManager.instance.addEventListener ("on_product_purchased", OnProductPurchased);
		//Event Use to check consumeresult.
		AndroidInAppPurchaseManager.instance.addEventListener ("on_product_consumed", OnProductConsumed);
		
		
		AndroidInAppPurchaseManager.instance.addEventListener ("on_billing_setup_finished", OnBillingConnected);
	
		
		// Starts the store connection, which later dispatches "on_billing_setup_finished" to
		// OnBillingConnected.
		AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);
		ListnersAdded = true;
	}
	
	//using SKU productid
	public static void purchase(string SKU) {
		AndroidInAppPurchaseManager.instance.purchase(SKU);
	}

	public static void consume(string SKU) {
		AndroidInAppPurchaseManager.instance.consume(SKU);
	}

	/// <summary>
	/// Becomes true only after both billing setup and product retrieval succeed; a failure at
	/// either step leaves it false.
	/// </summary>
	private static bool _isInited = false;
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	
	//--------------------------------------
	// EVENTS
	//--------------------------------------
	
	
	
	//If the item already owned it will return automatic in purchase event.
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		// Every known SKU is consumed straight away, so each can be bought again; an unknown SKU
		// falls through and stays owned.
		switch(purchase.SKU) {
		case GameBillingManagerExample.pink_ratex2: //directly to consumethis item can be buy more than once.
				GameBillingManagerExample.consume(GameBillingManagerExample.pink_ratex2);
				break;
		case GameBillingManagerExample.total_likex2:
				GameBillingManagerExample.consume(GameBillingManagerExample.total_likex2);
				break;
		case GameBillingManagerExample.gold_handx25:
				GameBillingManagerExample.consume(GameBillingManagerExample.gold_handx25);
				break;
		case GameBillingManagerExample.gold_handx5:
				GameBillingManagerExample.consume(GameBillingManagerExample.gold_handx5);
				break;
		case GameBillingManagerExample.static_like:
				GameBillingManagerExample.consume(GameBillingManagerExample.static_like);
				break;
		}//switch purchase.SKU
	}

	/// <summary>
	/// Runs only after a successful consume, so each bonus is granted once per consumed purchase.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {

		//this just applies the purchased bonus to the score,
		//for real application you should have some security and use your own storage as well.
		switch(purchase.SKU) {
		case GameBillingManagerExample.pink_ratex2: 
				// Doubling compounds: two purchases turn a rate of 3 into 12.
				ScoreManager.pinkRateX *= 2;
				break;
		case GameBillingManagerExample.total_likex2:
				ScoreManager.like_Total *= 2;
				break;
		case GameBillingManagerExample.gold_handx25:
				ScoreManager.glodenHandPurchase += 25;
				break;
		case GameBillingManagerExample.gold_handx5:
				ScoreManager.glodenHandPurchase += 5;
				break;

		case GameBillingManagerExample.static_like:
			// With no per-second bonus yet, a flat 500 likes is granted instead of a zero payout.
			if(ScoreManager.bonusLikePerSec == 0) {
				ScoreManager.like_Total += 500;
			}else{
				// Scales with the current per-second bonus, for example 4 per second adds 4 ×
				// 10800 = 43200 likes.
				ScoreManager.like_Total += ScoreManager.bonusLikePerSec * 10800;
			}
			break;
		}//switch purchase.SKU
	}
	
	
	//--------------------------------------
	// EVENTS
	//--------------------------------------
	
	private static void OnProductPurchased(CEvent e) {
		// The BillingResult carried by the event decides between granting and showing the failure
		// dialog.
		BillingResult result  = e.data as BillingResult;
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			// Any unsuccessful result shows this same dialog, whatever the cause.
			AndroidMessage.Create("Purchase Cancel", "please check your internet connection! and try again.");
		}
	}
	
	private static void OnProductConsumed(CEvent e) {
		BillingResult result  = e.data as BillingResult;
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
			AndroidMessage.Create("Purchase Cancel", "please check your internet connection! and try again.");
		}
	}
	
	//--------------------------------------
	// INITIALIZE
	//--------------------------------------

	//no need to call manually, it will be auto called when "on_billing_setup_finished" dispatched
	private static void OnBillingConnected(CEvent e) {
		BillingResult result = e.data as BillingResult;
		// The listener is removed before branching, so a later setup event won't re-enter this
		// handler.
		AndroidInAppPurchaseManager.instance.removeEventListener ("on_billing_setup_finished", OnBillingConnected);	

		if(result.isSuccess) {
			//Store connection is Successful. Next we loading product and customer purchasing details
			AndroidInAppPurchaseManager.instance.addEventListener  ("on_retrieve_produc_finished", OnRetriveProductsFinised);	
			// Its result arrives as "on_retrieve_produc_finished", which must match the listener
			// name added just above.
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
		
		}
		
	}


	private static void OnRetriveProductsFinised(CEvent e) {
		BillingResult result = e.data as BillingResult;	
		// Removed first, so only the first retrieval result is handled.
		AndroidInAppPurchaseManager.instance.removeEventListener ("on_retrieve_produc_finished", OnRetriveProductsFinised);	

		if(result.isSuccess) {
			//we have the product list, now check the purchase for the product.
			UpdateStoreData();
			_isInited = true;
		} else {
			//Somthing went wrong
		}
		
	}

	
	/// <summary>
	/// Consumes leftover owned products; each consume then reaches OnProductConsumed, which applies
	/// the bonus as for a new purchase.
	/// </summary>
	private static void UpdateStoreData() {

  		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(pink_ratex2)) {
			consume (pink_ratex2);
		}
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(total_likex2)) {
			consume (total_likex2);
		}
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(gold_handx25)) {
			consume (gold_handx25);
		}
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(gold_handx5)) {
			consume (gold_handx5);
		}
		if (AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(static_like)) {
			consume (static_like);
		}
	}

}
