/*
 * A concrete SerializableDictionary mapping string keys to Vital values, adding nothing.
 */
using System;

[Serializable]
public class VitalDictionary : SerializableDictionary<String, Vital> {

}
