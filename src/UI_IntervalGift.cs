/*
 * Offers a random coin gift each time the object is enabled. Collecting credits the coins through
 * StoreDirector and the UI_MilsScript given to Init, then reveals the amount and swaps the collect
 * button for close. OnDisable restores that state for the next showing.
 */
using UnityEngine;
public class UI_IntervalGift : MonocleBehaviour {

    public UnityEngine.UI.Text coinText;

    public GameObject collectButton;
    public GameObject closeButton;

    StoreDirector storeDirector;
    UI_MilsScript milScript;
    int giveCoins;

    int[] coinList = { 40, 65, 70, 75, 80, 90, 100, 120, 150, 200 };

    public void Init(UI_MilsScript ms) {
        milScript = ms;
        Initialize();
    }

    void Start() {
        storeDirector = Singleton<MainDirector>.Instance.storeDirector;
    }
    void OnEnable() {

        // Random.Range with ints yields 0 to 99. 0 gives 200 (1%), 1 to 3 give 150 (3%), 4 and 5
        // give 120 (2%), and 6 to 99 (94%) pick uniformly from the first seven entries, 40 to 100,
        // since the upper bound 7 is excluded.
        int random = Random.Range(0, 100);
        giveCoins = 10;

        if (random < 1)
            giveCoins = coinList[9];
        else if (random < 3.5f)
            giveCoins = coinList[8];
        else if (random < 6f)
            giveCoins = coinList[7];
        else {
            giveCoins = coinList[Random.Range(0, 7)];
        }
        // The amount is written now but stays hidden until CollectButton enables the text.
        coinText.text = giveCoins.ToString() + "\nCOINS";
    }

    void OnDisable() {
        coinText.enabled = false;
        collectButton.SetActive(true);
        closeButton.SetActive(false);
    }

    public void CollectButton() {
        storeDirector.GiveCoins(giveCoins);
        milScript.UpdateCoins(giveCoins);

        coinText.enabled = true;
        collectButton.SetActive(false);
        closeButton.SetActive(true);
    }

    public void ToggleGameObject(bool em) {
        gameObject.SetActive(em);
    }
}
