/*
 * Holds the model row, camera and collider. Init wires all three to this panel once, with the row
 * opening on the select screen's current model. Later calls return at once.
 */
using UnityEngine;

public class UX_JerseyPanel : MonocleBehaviour 
{
	public UX_JerseyModelList modelHolder;
	public UX_JerseyCamera jerseyCamera;
	public UX_JerseyCollider jerseyCollider;

	[HideInInspector] public UX_JerseySelect jerseySelect;

	public void Init(UX_JerseySelect s)
	{
		if(initialized)
		{
			return;
		}

		jerseySelect = s;

		modelHolder.Init(this, jerseySelect.currentModel);
		jerseyCamera.Init(this);
		jerseyCollider.Init(this);

		Initialize();
	}
}
