/*
 * Inspector list that pairs each enemy model type with a main texture string and a rampPreface
 * string.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyTextureSet
{
    public EnemyModelType modelType;

    public string mainTexture;

    public string rampPreface;
}
public class EnemyTextureData : MonoBehaviour
{
    public List<EnemyTextureSet> textureData;
}
