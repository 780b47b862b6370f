/*
 * Owns an actor's visual model, kept under a child named Model that Awake creates at the actor's
 * local origin. SetNewModel destroys the current model, instantiates a prefab under that holder
 * and caches its Animator, then calls the OnSetNewModel hook. Subclasses can override the
 * texture-set overload of CreateModel. Extra items are spawned under the same holder and tracked
 * by name so they can be removed later.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActorModel : MonocleBehaviour
{

    [HideInInspector]
    public GameObject currentModel;

    [HideInInspector]
    public GameObject modelHolder;

    protected Animator animator;

    [HideInInspector]
    public List<GameObject> extraItems;

    void Awake() {
      modelHolder = new GameObject();
      modelHolder.name = "Model";
      modelHolder.transform.SetParent(this.transform);
      modelHolder.transform.localPosition = Vector3.zero;

      currentModel = null;
    }

    public virtual void Init() {
      Initialize();
    }

    void CreateModel(GameObject model) {
      currentModel = Instantiate(model);

      currentModel.transform.parent = modelHolder.transform;
      currentModel.transform.localPosition = new Vector3(0, 0, 0);

      animator = currentModel.GetComponent<Animator>();

    }

    /// <summary>
    /// The base version ignores the texture set and just builds the model.
    /// </summary>
    protected virtual void CreateModel(GameObject model, TextureSet set) {
      CreateModel(model);
    }

    public void SetNewModel(GameObject mod, TextureSet set = null) {

      // If Resources.Load fails in the string overload, the null arrives here and the current
      // model stays in place.
      if (mod == null || NotInitialized()) return;

      if (currentModel != null) {
        Destroy(currentModel);
      }

      if (set == null) {
        CreateModel(mod);
      }
      else {
        CreateModel(mod, set);
      }

      OnSetNewModel();

    }

    public void SetNewModel(string mod, TextureSet set = null) {
      SetNewModel(Resources.Load(mod) as GameObject, set);
    }

    public virtual void OnSetNewModel() { }

    public void AddExtraItem(string path, string name, Vector3 offset) {
      AddExtraItem(Resources.Load(path) as GameObject, name, offset);
    }

    public void AddExtraItem(GameObject mod, string name, Vector3 offset) {

      GameObject spawnTemp = Instantiate(mod);
      spawnTemp.name = name;

      // Passing false keeps the prefab's local transform, which is then given the requested
      // offset.
      spawnTemp.transform.SetParent(modelHolder.transform, false);
      spawnTemp.transform.localPosition = offset;

      extraItems.Add(spawnTemp);
    }

    public bool RemoveExtraItem(string name) {

      bool removed = false;

      // Only the first item with a matching name is destroyed. RemoveAll then drops entries whose
      // objects are already gone.
      for (var i = 0; i < extraItems.Count; i++) {

        if (extraItems[i] != null && extraItems[i].name == name) {

          Destroy(extraItems[i]);
          removed = true;
          break;
        }

      }

      extraItems.RemoveAll(
        delegate(GameObject p) {
          return p == null;
        }
      );

      return removed;
    }


}
