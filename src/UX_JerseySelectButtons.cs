/*
 * Controls one row of image buttons on the jersey screen. SetTextureSet fills sprites by "ButtonN"
 * keys, and EntryAnimation fades the buttons in one after another. SetSelectedButton moves one
 * shared overlay onto the chosen button. Init must run first, since it sets rectTrans, which the
 * select screen tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class UX_JerseySelectButtons : MonocleBehaviour 
{
	public List<Image> buttons;
	public Image selectedOverlay;
	private UX_JerseySelect jerseySelect;

	private List<PlayerTextureData> data;

	[HideInInspector] public RectTransform rectTrans;

	public void Init(UX_JerseySelect js)
	{
		jerseySelect = js;
		data = js.textureData;

		rectTrans = GetComponent<RectTransform>();

		selectedOverlay.gameObject.SetActive(false);

		Initialize();
	}

	public void SetTextureSet(int modelNumber, SpriteDictionary d, SpriteDictionary u = null, int[] dataSet = null)
	{
		// The loop runs over the dictionary's count, so buttons needs at least that many images;
		// index i maps to key "Button" + (i + 1).
		for(int i = 0; i < d.Count; i++)
		{
            Sprite t = null;
            // Without a flag array every button uses d; with one, a flag of 0 picks d and any
            // other value picks u.
            if(dataSet == null || dataSet[i] == 0)
            {
                t = d["Button" + (i + 1).ToString()];
            }
            else
            {
                t = u["Button" + (i + 1).ToString()];
            }

			buttons[i].sprite = t;
		}
	}

	public void EntryAnimation(float t, AnimationCallback a = null)
	{
		Sequence s1 = DOTween.Sequence();

		for(int i = 0; i < buttons.Count; i++)
		{
			// Alpha 0 hides each button before its fade.
			buttons[i].color = new Color(255, 255, 255, 0);
			// Appended fades run in order, each taking t seconds, and the optional callback runs
			// after the last one.
			s1.Append(buttons[i].DOFade(1, t));
		}

		if(a != null)
		{
			s1.AppendCallback(()=> {
				a();
			});
		}
	}

	public void SetSelectedButton(int i)
	{
        // Only the overlay's position changes; the button images themselves stay as they are.
        Image button = buttons[i];
        selectedOverlay.gameObject.SetActive(true);
		selectedOverlay.rectTransform.position = button.rectTransform.position;
	} 
} 
