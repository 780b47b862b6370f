/*
 * Declares a CreateModel that only forwards to PlayerModel's version; without override, calls made
 * through a base reference still reach PlayerModel's.
 */
using UnityEngine;

public class StarPlayerModel : PlayerModel {
    protected void CreateModel(GameObject model, TextureSet set) {
        base.CreateModel(model, set);
    }
}
