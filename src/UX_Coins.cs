/*
 * Shows the store's coin total in a text field and refreshes it whenever the store gives coins;
 * Init must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UX_Coins : MonocleBehaviour 
{
  StoreDirector store;

  public Text coinText;

  public void Init( MainDirector m )
  {
    store = m.storeDirector;
    
    store.onGiveCoins += OnGiveCoins;
    
    // Called with zero only to draw the current total at once, since the argument is ignored.
    OnGiveCoins( 0 );
  }

  void OnGiveCoins( int n )
  {
    if( coinText != null )
      coinText.text = store.GetCoins().ToString();
  }
  
  void OnDestroy()
  {
    if( store != null )
    {
      store.onGiveCoins -= OnGiveCoins;
    }
  }
}
