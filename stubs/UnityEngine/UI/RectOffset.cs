// Stand-in for UnityEngine.RectOffset: the insets of a layout group's padding.
using System;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left;
        public int top;
    }
}
