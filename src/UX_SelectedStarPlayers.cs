/*
 * Shows the current three-slot star player loadout, read from GameStorage, inside the star player
 * select screen, and mirrors the summed cost into two Text fields. Show fills the slot images,
 * updates the cost and either slides the panel in or shows it at rest. It can also start a looping
 * punch pulse that runs while isShowing is true. Hide clears isShowing and either deactivates at
 * once or after an exit slide. RemoveStarPlayer clears a storage slot, refreshes the image and
 * total, and tells the manager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

[RequireComponent(typeof(RectTransform))]
public class UX_SelectedStarPlayers : MonocleBehaviour
{
    UX_StarPlayerSelect starSelect;

    public Sprite emptySprite;

    public List<Image> loadoutImages;
    public Text totalCost;
	public Text totalCost2;

	StarPlayerSet starPlayerSet;
    GameStorage gameStorage;
    RectTransform rect;

    AudioDirector audioDirector;
    /// <summary>
    /// This is the loop condition for AnimateLoadout. Hide clears it, so the pulse ends after its
    /// current 2 s wait.
    /// </summary>
    bool isShowing;
    public void Init(UX_StarPlayerSelect s)
    {
        rect = GetComponent<RectTransform>();
        starSelect = s;
        starPlayerSet = starSelect.manager.mainDirector.starPlayerDirector.starPlayerSet;
        gameStorage = starSelect.manager.mainDirector.gameStorage;
        audioDirector = starSelect.manager.mainDirector.audioDirector;
        Initialize();
    }

    public void Show(bool animate = true, bool punch = false)
    {
        var id1 = gameStorage.starPlayer_1;
        var id2 = gameStorage.starPlayer_2;
        var id3 = gameStorage.starPlayer_3;

        if (id1 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id1, out data);
            loadoutImages[0].sprite = data.iconUnlocked;
        }
        else
        {
            loadoutImages[0].sprite = emptySprite;
        }

        if (id2 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id2, out data);
            loadoutImages[1].sprite = data.iconUnlocked;
        }
        else
        {
            loadoutImages[1].sprite = emptySprite;
        }

        if (id3 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id3, out data);
            loadoutImages[2].sprite = data.iconUnlocked;
        }
        else
        {
            loadoutImages[2].sprite = emptySprite;
        }
        UpdateCost();

        if (animate)
        {
            EntryAnimation();
        }
        else
        {
            ReallyShow();
        }

        isShowing = true;

        if (punch)
        {
            StartCoroutine(AnimateLoadout());
        }
    }

    /// <summary>
    /// The first pulse comes 0.25 s after Show and then one every 2 s. Each slot's punch is delayed
    /// 0.2 s more than the one before it, so 3 slots ripple in list order at 0, 0.2 and 0.4 s.
    /// </summary>
    IEnumerator AnimateLoadout()
    {

				yield return new WaitForSeconds(.25f);
				while (isShowing)
        {
            for (int i = 0; i < loadoutImages.Count; i++)
            {
                loadoutImages[i].rectTransform.DOPunchScale(new Vector3(.1f, .1f, .1f), .2f, 10,1).SetDelay(.2f*i);
            }

            yield return new WaitForSeconds(2);
        }
    }


    void EntryAnimation()
    {
        // A pivot Y of 2 places the rect two of its heights below its position. Tweening the pivot
        // to 0 raises the panel into place after a 0.1 s delay.
        rect.pivot = new Vector2(.5f, 2);
        gameObject.SetActive(true);
        rect.DOPivotY(0, .25f).SetEase(Ease.OutQuad).SetDelay(.1f);
    }

    void ReallyShow()
    {
        gameObject.SetActive(true);
        rect.pivot = new Vector2(.5f, 0);
    }

    public void Hide(bool animated = false)
    {
        isShowing = false;
        if (animated)
        {
            ExitAnimation();
        }
        else
        {
            ActuallyHide();
        }
    }

    void ExitAnimation()
    {
        Debug.Log("EXCIT ANIMATIOn");
        // Reverses the entry slide. Deactivation and the pivot reset wait for OnComplete, so the
        // panel stays visible while it moves out.
        rect.DOPivotY(2, .2f).SetEase(Ease.InQuad).OnComplete(ActuallyHide);
    }

    void ActuallyHide()
    {
        gameObject.SetActive(false);
        ResetPosition();
    }

    void ResetPosition()
    {
        // This is the resting pivot that ReallyShow also uses, so the next non-animated Show
        // appears in place.
        rect.pivot = new Vector2(.5f, 0);
    }

    /// <summary>
    /// Only refreshes one slot image and the total; it writes nothing to GameStorage. Because
    /// UpdateCost reads storage, the total reflects the new id only if storage already holds it. An
    /// id of 0 clears the slot and returns before UpdateCost.
    /// </summary>
    public void Replace(int id, int slotId)
    {

        if (id == 0)
        {
            loadoutImages[slotId].sprite = emptySprite;
            return;
        }

        StarPlayerData data = null;
        starPlayerSet.starPlayerData.TryGetValue(id, out data);

        loadoutImages[slotId].sprite = data.iconUnlocked;
        UpdateCost();
    }

    public void RemoveStarPlayer(int slotId)
    {
        var id1 = gameStorage.starPlayer_1;
        var id2 = gameStorage.starPlayer_2;
        var id3 = gameStorage.starPlayer_3;

        // Slot index 0, 1 or 2 maps to storage field starPlayer_1, starPlayer_2 or starPlayer_3.
        switch (slotId)
        {
            case 0:
                gameStorage.starPlayer_1 = 0;
                break;
            case 1:
                gameStorage.starPlayer_2 = 0;
                break;
            case 2:
                gameStorage.starPlayer_3 = 0;
                break;
        }

        Replace(0, slotId);
        // UpdateCost has to be called here because Replace(0, slotId) returned before reaching its
        // own UpdateCost call.
        starSelect.manager.UpdateStarPlayers();
        UpdateCost();
        audioDirector.ButtonClick();
    }

    /// <summary>
    /// Sums costs from storage, not from the images, and skips id 0. For example, ids 3, 0, 7
    /// costing 20 and 50 write "70" to both texts.
    /// </summary>
    public void UpdateCost()
    {
        var id1 = gameStorage.starPlayer_1;
        var id2 = gameStorage.starPlayer_2;
        var id3 = gameStorage.starPlayer_3;

        var totalCostInt = 0;

        if (id1 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id1, out data);
            totalCostInt += data.cost;
        }        

        if (id2 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id2, out data);           
            totalCostInt += data.cost;
        }        

        if (id3 != 0)
        {
            StarPlayerData data = null;
            starPlayerSet.starPlayerData.TryGetValue(id3, out data);            
            totalCostInt += data.cost;
        }        

        totalCost.text = totalCostInt.ToString();
		totalCost2.text = totalCost.text;
	}



}
