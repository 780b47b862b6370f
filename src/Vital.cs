/*
 * The value type of VitalDictionary. Nothing in the game reads or writes one.
 */
using System;

[Serializable]
public class Vital
{
}
