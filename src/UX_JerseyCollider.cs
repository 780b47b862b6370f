/*
 * When a collider tagged "UIModel" enters this trigger, its UX_JerseyModel becomes current. Every
 * model's scale is reset, the hit model is enlarged to scaleTo, and the panel's jersey selector
 * receives its id.
 */
using UnityEngine;

public class UX_JerseyCollider : MonocleBehaviour
{

    UX_JerseyPanel jerseyPanel;
    UX_JerseyModelList modelList;
    UX_JerseyModel currentModel;
    public Vector3 scaleTo = new Vector3(3, 3, 3);

    public void Init(UX_JerseyPanel jp) {
        jerseyPanel = jp;
        modelList = jp.modelHolder;
        Initialize();
    }

    void OnTriggerEnter(Collider c) {
        if (c.tag == "UIModel") {
            UX_JerseyModel m = c.GetComponent<UX_JerseyModel>();
            SetModel(m);
            currentModel = m;  
        }
    }

    void SetModel(UX_JerseyModel m) {
        // Tagged objects without a UX_JerseyModel component are ignored.
        if (m == null) {
            return;
        }

        modelList.ResetModelsScale();
        modelList.SetCurrentModel(m);
        m.transform.localScale = scaleTo;
        jerseyPanel.jerseySelect.NewModelCollided(m.id);
    }
}
