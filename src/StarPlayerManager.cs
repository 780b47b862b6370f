/*
 * String-keyed dictionaries of star player objects and button strings, declared as concrete
 * subclasses so Unity can serialize the generic type.
 */
using UnityEngine;
[System.Serializable]
public class StarDictonary : SerializableDictionary<string, GameObject>
{

}
[System.Serializable]
public class StarPlayerButtonsDictonary : SerializableDictionary<string, string>
{

}

public class StarPlayerManager : MonoBehaviour
{
    public StarDictonary starPlayers = new StarDictonary();
    public StarPlayerButtonsDictonary starButtons = new StarPlayerButtonsDictonary();
}
