/*
 * Wraps the Soomla store. Init subscribes eight handlers to the static StoreEvents and initializes
 * SoomlaStore with Assets, and OnDestroy removes the same eight. Purchases start through
 * StoreInventory.BuyItem, and their results arrive in OnMarketPurchase. That method sends each one
 * either to onPurchase or, while the shared isRestoring flag is set, to the EventsDirector as a
 * restored purchase. Items are named by strings built from an Assets prefix plus a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using Soomla;
using Store;


public class StoreDirector : MonocleBehaviour
{
	public event OnMarketError onMarketError;
	public event OnPurchase onPurchase;
	public event OnPurchaseCancel onPurchaseCancelled;
	public event OnGiveCoins onGiveCoins;
    private EventsDirector eventsDirector;

    public OnRestoreStarted onRestoreStarted;
    public OnRestoreFinished onRestoreFinished;

    bool isRestoring = false;

    bool firstTime = true;

    /// <summary>
    /// Run this before anything else: the restore path needs eventsDirector. Because isRestoring
    /// starts true, purchase events that arrive before the first buy are reported as restored.
    /// </summary>
    public void Init(MainDirector md)
	{
        eventsDirector = md.eventsDirector;

        isRestoring = true;

        StoreEvents.OnSoomlaStoreInitialized += OnStoreInitialized;
		StoreEvents.OnMarketItemsRefreshFinished += OnStoreRefreshed;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnUnexpectedStoreError += OnError;
		StoreEvents.OnCurrencyBalanceChanged += OnCurrencyChange;
		StoreEvents.OnMarketPurchaseCancelled += OnMarketCancelled;
        StoreEvents.OnRestoreTransactionsFinished += OnRestoreFinished;
        StoreEvents.OnRestoreTransactionsStarted += OnRestoreStarted;

        // The handlers are subscribed before Initialize is called, so events raised during
        // initialization are not missed.
        SoomlaStore.Initialize(new Assets ());
		Initialize();
	}

	private void OnStoreRefreshed(System.Collections.Generic.List<MarketItem> m)
	{
		UnityEngine.Debug.Log ("STORE REFRESHED " + m.Count);
	}

	private void OnStoreInitialized()
	{
		UnityEngine.Debug.Log ("STORE INITIALIZED");
	}

	/// <summary>
	/// Removing the handlers matters because StoreEvents is static and would otherwise keep calling
	/// this destroyed object.
	/// </summary>
	void OnDestroy(){
		StoreEvents.OnSoomlaStoreInitialized -= OnStoreInitialized;
		StoreEvents.OnMarketItemsRefreshFinished -= OnStoreRefreshed;
		StoreEvents.OnMarketPurchase -= OnMarketPurchase;
		StoreEvents.OnUnexpectedStoreError -= OnError;
		StoreEvents.OnCurrencyBalanceChanged -= OnCurrencyChange;
		StoreEvents.OnMarketPurchaseCancelled -= OnMarketCancelled;
        StoreEvents.OnRestoreTransactionsFinished -= OnRestoreFinished;
        StoreEvents.OnRestoreTransactionsStarted -= OnRestoreStarted;
    }


	/// <summary>
	/// Looks up the product ID for the item ID, fetches the purchasable item and casts its purchase
	/// type to PurchaseWithMarket, which throws if the item is not bought through the market. It
	/// returns the market's localized price string.
	/// </summary>
	public string GetLocalisedPrice(string id)
	{
		var productID = Assets.itemIdToProductID[id];
		PurchaseWithMarket purchaseType = (PurchaseWithMarket)StoreInfo.GetPurchasableItemWithProductId(productID).PurchaseType;
		var marketItem = purchaseType.MarketItem;
		return marketItem.MarketPriceAndCurrency;
	}

	/// <summary>
	/// Jersey indices are zero-based here: index 0 prices jerseyPrefix followed by "1".
	/// </summary>
	public string GetJerseyPrice(int i)
	{
		return GetLocalisedPrice (Assets.jerseyPrefix + (i + 1 ));
	}

	/// <summary>
	/// Star keys go in unchanged, for example 23, as produced by ConvertIndexToStarKey.
	/// </summary>
	public string GetStarPrice(int i)
	{
		return GetLocalisedPrice (Assets.starPlayerPrefix + i);

	}

	public string GetStoreCoinPrize_250()
	{
		return GetLocalisedPrice (Assets.TWOHUNDREDFIFTY_PACK.ItemId);
	}

	public string GetStoreCoinPrize_600()
	{
		return GetLocalisedPrice (Assets.SIXHUNDRED_PACK.ItemId);
	}

	public string GetStoreCoinPrize_Reward()
	{
		return GetLocalisedPrice (Assets.REMOVEADS.ItemId);
	}

	public string GetStoreCoinPrize_1200()
	{
		return GetLocalisedPrice (Assets .TWELVEHUNDRED_PACK.ItemId);
	}

	private void OnError(int i)
	{
		UnityEngine.Debug.Log ("SOME STORE ERROR HAPPENED. SHIT. " + i);

		if (onMarketError!=null)
		{
			onMarketError(i);
		}
	}
	
	void OnMarketPurchase(PurchasableVirtualItem pvi, string payload , Dictionary<string, string> extra)
	{
        // While restoring, a purchase goes to the restore report and not to onPurchase. Both paths
        // index extra["orderId"], which throws if that key is absent.
        if (isRestoring)
        {
            OnRestorePurchase(pvi, payload, extra);
        }
        else
        {
            if (onPurchase != null)
            {
                onPurchase(pvi.ItemId, extra["orderId"]);
            }
        }

		UnityEngine.Debug.Log (pvi.ID + "  " + pvi.ItemId);
	}

	private void OnMarketCancelled(PurchasableVirtualItem pvi)
	{
		if (onPurchaseCancelled != null) {
			onPurchaseCancelled ();
		}
	}

    /// <summary>
    /// Grants one unit of each jersey and star listed in the level data. Jersey numbers pass to
    /// GiveJerseyType without the +1 shift that the Has/Buy methods apply.
    /// </summary>
    public void Unlock (LevelData data)
    {
        List<int> jerseys = data.unlockJerseys;
        List<int> starPlayers = data.unlockStars;

        for (int i = 0; i < jerseys.Count; i++)
        {
            int n = jerseys[i];
            GiveJerseyType(n);
        }

        for (int i = 0; i < starPlayers.Count; i++)
        {
            int n = starPlayers[i];
            GiveStarPlayer(n);
        }
    }
	

	/// <summary>
	/// Only changes to the coin currency are forwarded, and subscribers receive the change amount
	/// diff.
	/// </summary>
	void OnCurrencyChange(VirtualCurrency c, int a, int diff)
	{
		if (c == Assets.COINS ) {
			if (onGiveCoins != null) {
				onGiveCoins (diff);
			}
		}

	}

	
	/// <summary>
	/// Adds n coins to the local inventory and tells onGiveCoins about n directly.
	/// </summary>
	public void GiveCoins(int n)
	{
		StoreInventory.GiveItem (Assets.ItemList[ASSETTYPES.COINS], n);
		if (onGiveCoins != null) {
			onGiveCoins (n);
		}
	}


	public int GetCoins()
	{
		return StoreInventory.GetItemBalance (Assets.ItemList [ASSETTYPES.COINS]);
	}

	public void RemoveCoin(int n)
	{
		StoreInventory.TakeItem (Assets.ItemList [ASSETTYPES.COINS], n);
	}

	public void BuyCoins(ASSETTYPES t)
	{
        // Clearing isRestoring first makes the resulting purchase event reach onPurchase. Only the
        // three coin packs are bought; any other type is logged and ignored.
        isRestoring = false;
        switch (t) 
		{
		case ASSETTYPES.COINS250:
		case ASSETTYPES.COINS600:
		case ASSETTYPES.COINS1200:
			StoreInventory.BuyItem (Assets.ItemList [t]);
			break;
		default:
			UnityEngine.Debug.Log ("NOT BUYING COINS");
			break;
		}
	}

	public bool HasCoins(int n)
	{
		int i = StoreInventory.GetItemBalance (Assets.ItemList [ASSETTYPES.COINS]);
		// Example: with a balance of 5, HasCoins(5) is true and HasCoins(6) is false.
		return i >= n;
	}

	/// <summary>
	/// t is zero-based and checks jerseyPrefix + (t + 1). Any positive balance counts as owned.
	/// </summary>
	public bool HasJerseyType(int t)
	{
		int i = StoreInventory.GetItemBalance (Assets.jerseyPrefix + (t + 1) );
		if (i > 0) {
			return true;
		}

		return false;
	}

	public void GiveJerseyType(int t)
	{
		StoreInventory.GiveItem (Assets.jerseyPrefix + t , 1);
	}

	public void BuyJersey(int i)
	{
        isRestoring = false;
        StoreInventory.BuyItem(Assets.jerseyPrefix + (i + 1 )  );
	}

	/// <summary>
	/// Checks jersey indices 0 to 14, so the result ranges from 0 to 15.
	/// </summary>
	public int NumberOfJerseysUnlocked()
	{
		int i = 0;
		for (int  k = 0 ; k < 15 ; k++) 
		{
			if (HasJerseyType (k)) {
				i++;
			}
		}

		return i;

	}

	public bool HasStarPlayer(int i)
	{
		int a = StoreInventory.GetItemBalance (Assets.starPlayerPrefix + i );
		if (a > 0) {
			return true;
		}

		return false;
	}

	public void GiveStarPlayer(int i)
	{
		StoreInventory.GiveItem (Assets.starPlayerPrefix + i , 1);
	}

	

	public void BuyStarPlayer(int i)
	{
        isRestoring = false;
        StoreInventory.BuyItem (Assets.starPlayerPrefix + i ) ;
	}

	public int NumberOfStarPlayers()
	{
		int i = 0;

		for (int k = 0; k < 15 ; k++) 
		{
			if (HasStarPlayer(ConvertIndexToStarKey (k))) 
			{
				i++;
			}
		}

		return i;
	}


	/// <summary>
	/// Maps indices 0–14 to two-digit keys, row then column. For index 7: a = 7/5 + 1 = 2 and b =
	/// 7%5 + 1 = 3, giving 23. Indices 0–4 give 11–15, 5–9 give 21–25 and 10–14 give 31–35.
	/// </summary>
	int ConvertIndexToStarKey(int index)
	{
		int a = (index / 5) + 1;
		int b = (index % 5) + 1;
		return a * 10 + b;
	}

	public void ResetEverything()
	{
	}

	public void ResetJerseys() 
	{
	}

	public void ResetStarPlayers()
	{
	}

	public void OnSignIn(string s )
	{
		UnityEngine.Debug.Log (s);
    }


    /// <summary>
    /// A null callback is replaced with one that only logs, so both restore callbacks are set after
    /// this call. isRestoring is then raised so replayed purchases go through OnRestorePurchase.
    /// </summary>
    public void RestoreTransactions(OnRestoreStarted onStart, OnRestoreFinished onEnd)
    {
        if (onEnd == null)
        {
            onRestoreFinished = (s) =>
            {
                UnityEngine.Debug.Log("RESTORE ENDEED");
            };
        }
        else
        {
            onRestoreFinished = onEnd;
        }

        if (onStart == null)
        {
            onRestoreStarted = () =>
            {
                UnityEngine.Debug.Log("RESTORE STARTED");
            };
        }
        else
        {
            onRestoreStarted = onStart;
        }


        isRestoring = true;

        UnityEngine.Debug.Log("RESTORED TRANSACTIONS " + SoomlaStore.TransactionsAlreadyRestored());

        SoomlaStore.RestoreTransactions();
       
    }

    /// <summary>
    /// Reads orderId and originalJson from extra, throwing if either is missing, and sends them
    /// with the item ID to the EventsDirector.
    /// </summary>
    void OnRestorePurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        string id = pvi.ItemId;
        string order = extra["orderId"];
        string originalJson = extra["originalJson"];
        eventsDirector.SendiapRestoredEvent(id, order,originalJson);
    }

    void OnRestoreStarted()
    {
        var b = StoreInventory.GetItemBalance(Assets.ItemList[ASSETTYPES.JERSEYTYPE1]);

        if (onRestoreStarted != null)
        {
            onRestoreStarted();
        }

        // If the store reports that transactions were already restored, the finish step runs
        // immediately with success true.
        if (SoomlaStore.TransactionsAlreadyRestored())
        {
            OnRestoreFinished(true);
        }
    }

    void OnRestoreFinished(bool success)
    {
        if (onRestoreFinished != null)
        {
            onRestoreFinished(success);
        }


        UnityEngine.Debug.Log("RESTORE FINISHED " + success);

        // The first finish after creation leaves isRestoring true, so later purchase events still
        // count as restored. Every later finish clears it.
        if (firstTime)
        {
            isRestoring = true;
            firstTime = false;
        }
        else
        {
            isRestoring = false;
        }

    }

    public void RemoveAds()
    {
        // Clearing isRestoring makes this purchase reach onPurchase.
        isRestoring = false;
        StoreInventory.BuyItem(Store.Assets.ItemList[Store.ASSETTYPES.REMOVEADS]);


    }

    public bool HasAds()
    {
        // Returns true until the REMOVEADS item has a balance of at least 1.
        return StoreInventory.GetItemBalance(Store.Assets.ItemList[Store.ASSETTYPES.REMOVEADS]) < 1;
    }


   
}
