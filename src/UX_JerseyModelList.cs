/*
 * Builds a row with one UX_JerseyModel per texture-data entry, two units apart. Each model grows
 * from zero scale in turn, and the chosen index grows larger than the rest. The row is then
 * shifted so the chosen model takes model 0's place. MoveX scrolls the row within fixed bounds.
 * The ChangeCurrentModel methods forward jersey and shorts choices to the model last given to
 * SetCurrentModel. The animating flag keeps ResetModelsScale idle until the grow sequence ends.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class UX_JerseyModelList : MonocleBehaviour 
{
	public GameObject model;

	private List<UX_JerseyModel> modelList;
	private Vector3 oldScale;

	private List<PlayerTextureData> data;

	private UX_JerseyModel currentModel;
	private UX_JerseyPanel jerseyPanel;
	private MainDirector mainDirector;

    private bool animating;

	public void Init(UX_JerseyPanel p, int i)
	{
        jerseyPanel = p;
		data = p.jerseySelect.textureData;
		mainDirector = p.jerseySelect.manager.mainDirector;

		// Resting scale for unselected models; the selected one grows to 3 instead.
		oldScale = new Vector3(2f, 2f, 2f);
		modelList = new List<UX_JerseyModel>();

		SetupModels(i, jerseyPanel.jerseySelect.gameStorage.jeryseyType, jerseyPanel.jerseySelect.gameStorage.shortType);
	}

	private void SetupModels(int n, string j, string s)
	{
        animating = true;
        Sequence s1 = DOTween.Sequence();
		for(int i = 0; i < data.Count; i++)
		{
			GameObject obj = Instantiate(model);
			UX_JerseyModel m = obj.GetComponent<UX_JerseyModel>();
			obj.name = "Model " + (i+1);

			m.transform.SetParent(transform);
			// Model i sits at local x = 2i, so model 3 is at x 6.
			m.transform.localPosition = new Vector3(i * 2, 0, 0);
			m.transform.localScale = Vector3.zero;

			// Each model is initialised with the "light" skin, then given the stored jersey and
			// shorts keys, which override the Type1 defaults set inside Init.
			m.Init(data[i], i, "light");
			m.SetJersey(j);
			m.SetShorts(s);

			Vector3 os = oldScale;
			if(i == n)
			{
				os = new Vector3(3f, 3f, 3f);
			}

            // Appended rather than joined, so models grow one after another, 0.05 s each.
            s1.Append(m.transform.DOScale(os.x, 0.05f));

			modelList.Add(m);
		}

        // Clearing the flag only after the last tween lets ResetModelsScale work again.
        s1.AppendCallback(()=> {
            animating = false;
        });
		// For n = 3 this adds -6 to the holder's x, moving model 3 to where model 0 was.
		MoveX(n * -2);
	}

	public void MoveX(float diff)
	{
        // No scrolling while the store screen is the current UI.
        if(mainDirector.currentUI == UI.STORE)
        {
            return;
        }

		float x = transform.localPosition.x + diff;

		// With both bounds inclusive and steps of 2 from 0, x can reach 15 positions, 0 to -28; a
		// step that would leave the range is dropped whole, not clamped.
		if(x > 0)
		{
			return;
		}

		if(x < -28)
		{
			return;
		}

		transform.localPosition = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
    }

	//HACK BECAUSE TWEENS DONT WORK IM IN A CANVAS
	//THERE IS NO FORWARD SORTING
	public void ResetModelsScale()
	{
		// Skipped while the entry sequence runs so the grow tweens are not overridden.
		if(animating)
		{
			return;
		}

		for(int i = 0; i < modelList.Count; i++)
		{
			modelList[i].transform.localScale = oldScale;
		}
	}

	public void SetCurrentModel(UX_JerseyModel m)
	{
		currentModel = m;
	}

	public void ChangeCurrentModelJersey(int i)
	{
		// Button indices are zero-based while variant keys start at Type1, so index 0 sets Type1.
		currentModel.SetJersey(i + 1);
	}

	public void ChangeCurrentModelJersey(string t)
	{
		currentModel.SetJersey(t);
	}

	public void ChangeCurrentModelShorts(int i)
	{
		currentModel.SetShorts(i + 1);
	}

	public void ChangeCurrentModelShorts(string t)
	{
		currentModel.SetShorts(t);
	}
}
