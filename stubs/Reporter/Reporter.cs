// Stand-in for Reporter (the Unity Logs Viewer debug overlay that ReporterGUI draws each GUI pass).
// There is no GUI to draw on: the overlay keeps its frame-rate reading up to date in Update, and
// OnGUIDraw, when the overlay is shown, writes what it would display into overlayText.
using System.Globalization;
using UnityEngine;

public class Reporter : MonoBehaviour
{
    /// <summary>Whether the overlay is open (closed by default, as on a player's device).</summary>
    public bool show;

    /// <summary>The overlay's last drawn content; empty while it is closed.</summary>
    public string overlayText = string.Empty;

    private float fps;
    private float sampleTime;
    private int sampleFrames;

    void Update()
    {
        sampleTime += Time.unscaledDeltaTime;
        sampleFrames++;
        if (sampleTime >= 0.5f)
        {
            fps = sampleFrames / sampleTime;
            sampleTime = 0f;
            sampleFrames = 0;
        }
    }

    public void OnGUIDraw()
    {
        if (!show)
        {
            overlayText = string.Empty;
            return;
        }
        overlayText = "FPS " + fps.ToString("0.0", CultureInfo.InvariantCulture) + "  time " +
                      Time.realtimeSinceStartup.ToString("0.0", CultureInfo.InvariantCulture) + " s  frame " + Time.frameCount;
    }
}
