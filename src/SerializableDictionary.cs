/*
 * A Dictionary that Unity can keep in a prefab through a concrete subclass such as StatDictonary
 * or SpriteDictionary. Prefab data fills it as a plain key to value object.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
}
