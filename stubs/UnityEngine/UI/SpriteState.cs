// Stand-in for UnityEngine.UI.SpriteState: the sprites a Button swaps to per state.
using System;

namespace UnityEngine.UI
{
    [Serializable]
    public struct SpriteState
    {
        public Sprite pressedSprite;
    }
}
