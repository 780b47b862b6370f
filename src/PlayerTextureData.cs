/*
 * Serializable string-keyed dictionaries plus holders for one jersey type: PlayerTextureData keeps
 * texture names, button sprites and ramp names, while TextureSet keeps loaded Texture2D assets and
 * sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class TextureDictonary : SerializableDictionary<string, string>
{
}
[System.Serializable]
public class SpriteDictionary : SerializableDictionary<string, Sprite>
{
}
public class PlayerTextureData : MonoBehaviour
{
    public PlayerJerseyType type;
    public string headTexture;
    public string jerseyTexture;
    public string shortsTexture;

    public SpriteDictionary jerseyButtons = new SpriteDictionary();
    public SpriteDictionary jerseyButtonsUnlocked = new SpriteDictionary();
    public SpriteDictionary shortButtons = new SpriteDictionary();

    public TextureDictonary headRamps = new TextureDictonary();
    public TextureDictonary jerseyRamps = new TextureDictonary();
    public TextureDictonary shortRamps = new TextureDictonary();
}
[System.Serializable]
public class TextureSet
{
    public Texture2D headTexture;
    public Texture2D jerseyTexture;
    public Texture2D shortTexture;

    public Sprite[] jerseyNumbers;

    /// <summary>
    /// Unity does not serialize plain Dictionary fields, so these start empty in each instance
    /// unless code fills them.
    /// </summary>
    public Dictionary<string, Texture2D> headRamps = new Dictionary<string, Texture2D>();
    public Dictionary<string, Texture2D> jerseyRamps = new Dictionary<string, Texture2D>();
    public Dictionary<string, Texture2D> shortRamps = new Dictionary<string, Texture2D>();
}
