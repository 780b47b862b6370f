/*
 * Inspector data for one star player: name, icons, model, description, duration and cost.
 */
using UnityEngine;
public class StarPlayerData : MonoBehaviour
{
    public string playerName;
    public Sprite iconUnlocked;
    public Sprite iconLocked;
    public Sprite bck;
    public string starPlayerModel;
    public GameObject starPlayer;
    public string description;
    public float duration;
    public int cost;
}
