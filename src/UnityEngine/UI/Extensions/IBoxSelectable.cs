/*
 * Box-selection contract: objects hold selected and preSelected flags and expose transform.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public interface IBoxSelectable
    {
        bool selected { get; set; }
        bool preSelected { get; set; }
        /// <summary>
        /// Matches the name of Component.transform, so a MonoBehaviour already provides it.
        /// </summary>
        Transform transform { get; }
    }
}
