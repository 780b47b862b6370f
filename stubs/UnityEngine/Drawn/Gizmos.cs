// Stand-in for UnityEngine.Gizmos (editor-only scene drawing in OnDrawGizmos, which the engine never sends).
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color = new Color(1f, 1f, 1f, 1f);

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            // Editor-only: there is no scene view to draw in.
        }
    }
}
