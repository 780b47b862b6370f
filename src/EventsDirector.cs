using System;
using UnityEngine;

public class EventsDirector : MonocleBehaviour {
    StoreDirector storeDirector;

    public void Init(MainDirector md)
    {
        storeDirector = md.storeDirector;
        storeDirector.onPurchase += SendiapPurchasedEvent;
        storeDirector.onMarketError += SendiapFailedEvent;
        Initialize();
    }

    //Player's character dies event
    public void SendplayerDiesEvent(string levelName)
    {
        SelriNex.Unity.Spil.Instance.SendplayerDiesEvent(levelName);
    }

    //Player has started level
    public void SendLevelStartEvent(string levelName)
    {
        SelriNex.Unity.Spil.Instance.SendlevelStartEvent(levelName);
    }

    //Player has completed level
    public void SendLevelCompleteEvent(string levelName)
    {
        SelriNex.Unity.Spil.Instance.SendlevelCompleteEvent(levelName);
    }

    //Player has purchased IAP from store
    public void SendiapPurchasedEvent(string skuId, string transactionId)
    {
        string purchaseDate = DateTime.Now.ToString();
        SelriNex.Unity.Spil.Instance.SendiapPurchasedEvent(skuId, transactionId, purchaseDate);
    }

    //Player has restored IAP from store
    public void SendiapRestoredEvent(string skuId, string originalTransactionId, string originalPurchaseDate)
    {
        SelriNex.Unity.Spil.Instance.SendiapRestoredEvent(skuId, originalTransactionId, originalPurchaseDate);
    }
	 
	//Additional
	//Completely new Failed IAP event
    public void SendiapFailedEvent(int errorCode)
    {
        SelriNex.Unity.Spil.Instance.SendiapFailedEvent("StoreError", errorCode.ToString());
    }

    //Player has reached specific milestone
    public void SendmilestoneAchievedEvent(string name)
    {
        SelriNex.Unity.Spil.Instance.SendmilestoneAchievedEvent(name);
    }

    //Custom event to further sign post players behaviour
    public void SendCustomEvent(string name)
    {
        SelriNex.Unity.Spil.Instance.SendCustomEvent(name);
    }
}
