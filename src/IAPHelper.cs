/*
 * Wraps Unity IAP for Google Play as a lazily created singleton that is also the store listener.
 * The first access to Instance runs init, which registers nine consumable products and starts
 * asynchronous initialization; OnInitialized then stores the controller and enables purchases.
 * purchaseItem allows one purchase at a time and keeps the caller's handler until ProcessPurchase
 * or OnPurchaseFailed reports the outcome, clears the in-progress flag and drops the handler.
 * Successful receipts are deduplicated by their signature stored in PlayerPrefs, then recorded in
 * player statistics and sent as an AppsFlyer purchase event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
/// <summary>
/// 封装IAP操作,方便调用;
/// </summary>
public class IAPHelper :IStoreListener
{

	/// <summary>
	/// Created on first Instance access; the private constructor stops other code from making a
	/// second listener.
	/// </summary>
	private static IAPHelper iapInstance;
	/// <summary>
	/// Null until OnInitialized runs, which is why purchaseItem checks isInitialized before using
	/// it.
	/// </summary>
	private IStoreController controller;
	/// <summary>
	/// Set only after InitiatePurchase is called and cleared by both store outcome callbacks, so a
	/// second purchaseItem call is rejected meanwhile.
	/// </summary>
	private bool isPurchaseInProgress = false;
	/// <summary>
	/// Callback for the purchase in progress; replaced when a purchase starts and set to null once
	/// its outcome is delivered.
	/// </summary>
	private iapEventHandler handler;
	private bool isInitialized=false;
	public class IAPEventArgs:EventArgs
	{
		public enum IAPEventCode
		{
			IAP_NONE,
			IAP_SUCCESS,
			IAP_CANCEL,
			IAP_FAILED,
			IAP_UNKNOWN}
		;
		public IAPEventCode eventCode;
		public string eventMsg;
		/// <summary>
		/// False only for rejections raised by purchaseItem before a purchase starts; the store
		/// outcome callbacks pass true on success and failure alike.
		/// </summary>
		public bool result;

		public IAPEventArgs (bool result, IAPEventCode code, string msg)
		{
			this.result = result;
			eventCode = code;
			eventMsg = msg;
		}
	}

	public delegate void iapEventHandler (object sender, IAPEventArgs e);

	/// <summary>
	/// Starting initialization here means the first Instance access kicks off store setup without a
	/// separate call.
	/// </summary>
	private IAPHelper ()
	{
		//初始化部分SDK
		init ();
	}

	public static IAPHelper Instance {
		get {
			if (iapInstance == null) {
				iapInstance = new IAPHelper ();
			}
			return iapInstance;
		}
	}

	public bool isPurchaseing {
		get {
			return isPurchaseInProgress;
		}
	}

	/// <summary>
	/// 初始化失败
	/// </summary>
	/// <param name="error"></param>
	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log ("Billing failed to initialize!");

		switch (error) {
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError ("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log ("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log ("No products available for purchase!");
			break;
		}
	}

	/// <summary>
	/// 初始化成功,可以开始购买后,回调函数;
	/// </summary>
	/// <param name="controller"></param>
	/// <param name="extensions"></param>
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// From here on purchaseItem can look up products through the stored controller.
		this.controller = controller;
		this.isInitialized=true;
	}

	/// <summary>
	/// 购买失败回调;
	/// </summary>
	/// <param name="i"></param>
	/// <param name="p"></param>
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p)
	{
		// Every store failure, including a user cancel, reaches the caller as IAP_FAILED with the
		// reason's enum name as the message.
		if (handler != null) {
			var eventArgs = new IAPEventArgs (true, IAPEventArgs.IAPEventCode.IAP_FAILED, p.ToString ());
			handler (this, eventArgs);

		}
		// Reset even when no handler was given, so the next purchaseItem call can proceed.
		isPurchaseInProgress = false;
		handler = null;
	}

	/// <summary>
	/// 购买成功回调;
	/// </summary>
	/// <param name="e"></param>
	/// <returns></returns>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		// A consumable product has been purchased by this user.
		//添加充值事件
		string id = e.purchasedProduct.definition.id;
		string price = e.purchasedProduct.metadata.isoCurrencyCode;

		//print transaction signature,for test;
		var json=MiniJsonExtensions.HashtableFromJson (e.purchasedProduct.receipt);
		// Google Play receipts carry a JSON Payload string; it is parsed again to read the
		// purchase signature that serves as a replay key.
		Debug.Log("payload"+json["Payload"].ToString());
		var json2 = MiniJsonExtensions.HashtableFromJson(json["Payload"].ToString());
		Debug.Log("signature"+json2["signature"].ToString());
		// A stored signature means this receipt was handled before, so the caller gets IAP_FAILED
		// "already owned!" while the transaction is still completed.
		if(PlayerPrefs.HasKey(json2["signature"].ToString()))
		{
			if (handler != null) {
				var eventArgs = new IAPEventArgs (true, IAPEventArgs.IAPEventCode.IAP_FAILED, "already owned!");
				handler (this, eventArgs);
			}
			isPurchaseInProgress = false;
			handler = null;
			return PurchaseProcessingResult.Complete;
		}
        // Recorded before notifying the caller, so a redelivery of the same receipt takes the
        // branch above.
        PlayerPrefs.SetInt(json2["signature"].ToString(), 1);
        //成功,调用回调方法;
        if (handler != null) {
			// On success the full receipt JSON is passed as the message.
			var eventArgs = new IAPEventArgs (true, IAPEventArgs.IAPEventCode.IAP_SUCCESS, e.purchasedProduct.receipt);
			handler (this, eventArgs);
		}
		
		isPurchaseInProgress = false;
		handler = null;

		//统计玩家状态;
		BlSingleton<StatisticsDataManager>.Instance.npcInfoStatistics.SetPlayerState (2);   //设置状态为充值用户;

		//充值聚合统计;
		
		Debug.Log("tgsdk payment counter "+e.ToString());
		// Event parameters for event_purchase; price holds the ISO currency code and
		// localized_price the decimal price as text.
		var payconuter=new Dictionary<string,string>();
        payconuter.Add("id", id);
        
        
        payconuter.Add("store_specific_id", e.purchasedProduct.definition.storeSpecificId);
        payconuter.Add("transaction_id", e.purchasedProduct.transactionID);
        payconuter.Add("iso_currency_code", price);
        payconuter.Add("localized_price", e.purchasedProduct.metadata.localizedPrice.ToString());
        AppsFlyer.trackRichEvent("event_purchase", payconuter);
        // Complete tells Unity IAP the consumable is finished, so it is not kept pending for
        // redelivery.
        return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// 初始化,在script start()中运行;
	/// </summary>
	public void init ()
	{
		// Each short product ID is mapped to its Google Play ID; Google Play is the only store
		// listed.
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		//输入平台上对应的商品id;
		builder.AddProduct ("diamond1", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond1", GooglePlay.Name }
		});
		builder.AddProduct ("diamond6", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond6", GooglePlay.Name }
		});
		builder.AddProduct ("diamond18", ProductType.Consumable, new IDs {
			{ "com.alnodex.zombie.diamond18", GooglePlay.Name }
		});
		builder.AddProduct ("diamond30", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond30", GooglePlay.Name }
		});
		builder.AddProduct ("diamond98", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond98", GooglePlay.Name }
		});
		builder.AddProduct ("diamond328", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond328", GooglePlay.Name }
		});
		builder.AddProduct ("diamond648", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.diamond648", GooglePlay.Name }
		});
		builder.AddProduct ("monthcard", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.monthcard", GooglePlay.Name }
		});
		builder.AddProduct ("removead", ProductType.Consumable, new IDs {
			
			{ "com.alnodex.zombie.removead", GooglePlay.Name }
		});

		// Asynchronous: the result arrives through OnInitialized or OnInitializeFailed, and until
		// then purchaseItem rejects calls.
		UnityPurchasing.Initialize (this, builder);
	}

	/// <summary>
	/// 购买指定id的商品
	/// </summary>
    
	public void purchaseItem (string id, iapEventHandler handler)
	{
		// These early rejections report result false and leave the handler of a running purchase
		// untouched.
		if (isPurchaseInProgress) {
			if (handler != null) {
				handler (this, new IAPEventArgs (false, IAPEventArgs.IAPEventCode.IAP_FAILED, "another purchase is in progress"));
			}
			return;
		}
		if (!isInitialized) {
			if (handler != null) {
				handler (this, new IAPEventArgs (false, IAPEventArgs.IAPEventCode.IAP_FAILED, "initialization is  not finish"));
			}
			return;
		}
        Debug.Log("begin find product");
		// Matching is on storeSpecificId, so on Google Play callers pass the store ID registered
		// in init, not a short ID such as diamond1.
		foreach (Product item in controller.products.all) {
			Debug.Log(item.definition.storeSpecificId);
            if (item.definition.storeSpecificId.CompareTo (id) == 0) {
				Debug.Log("find it ,luanch !");
				controller.InitiatePurchase (item);
				// Flag and handler are set only on a match, which is how the check below detects
				// an unknown ID.
				isPurchaseInProgress = true;
				this.handler = handler;
				break;
			}
		}
        
		if (!isPurchaseInProgress && handler != null) {
			handler (this, new IAPEventArgs (false, IAPEventArgs.IAPEventCode.IAP_FAILED, "can't find " + id + ",please check id list"));
		}
	}

	/// <summary>
	/// 购买被挂起回调;
	/// </summary>
	/// <param name="item"></param>
	private void OnDeferred (Product item)
	{
		//在控制台买,中间产生挂起动作;
		Debug.Log ("Purchase deferred: " + item.definition.id);
	}

	/// <summary>
	/// 从apple store 获取回调;
	/// </summary>
	/// <param name="success"></param>
	private void OnTransactionsRestored (bool success)
	{

		Debug.Log ("Transactions restored.");
	}

}
