/*
 * A concrete string-to-float SerializableDictionary with no members of its own.
 */
using System;

[Serializable]
public class StatDictonary : SerializableDictionary<String, float> {

}
