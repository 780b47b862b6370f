/*
 * Empty PropertyAttribute subclass that carries no data and only marks what it decorates.
 */
using UnityEngine;

public class ShowOnlyAttribute : PropertyAttribute
{
}
