// Stand-in for UnityEngine.UI.SpriteState: the sprites a Selectable swaps to per state.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite selectedSprite;
        public Sprite disabledSprite;
    }
}
