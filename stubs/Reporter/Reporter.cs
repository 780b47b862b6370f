// Stand-in for Reporter (the Unity Logs Viewer debug overlay that ReporterGUI draws each GUI pass). The overlay
// is closed, as on a player's device, and there is no GUI to draw on, so a draw pass shows nothing.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw()
    {
    }
}
