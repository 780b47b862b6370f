// Stand-in for UnityEngine.UI.GridLayoutGroup: grid settings (cell size, spacing, start axis, constraint count)
// kept as values.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing = Vector2.zero;
        public Axis startAxis = Axis.Horizontal;
        public int constraintCount = 2;
    }
}
