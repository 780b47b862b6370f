/*
 * Moves the jersey model list sideways as the pointer drags inside a horizontal band of this
 * camera's viewport. Update starts a drag only when the button is pressed inside the band. On each
 * frame the pointer moves, it converts the pointer to world space and passes the world X change
 * since the previous frame to the list's MoveX. Init must run first, because it supplies the list.
 */
using UnityEngine;
using DG.Tweening;

public class UX_JerseyCamera : MonocleBehaviour
{
    private Camera jerseyCam;
    private Vector3 initialMousePos;
    private Vector3 initialWorldPos;
    private float timeStart;
    private bool isDown;
    /// <summary>
    /// Viewport Y band where a drag may start: x is the lower bound and y the upper, both
    /// exclusive.
    /// </summary>
    public Vector2 MinMaxY;

    private UX_JerseyPanel jerseyPanel;
    private UX_JerseyModelList scrollObject;

    void Awake() {
        jerseyCam = GetComponent<Camera>();
    }

    public void Init(UX_JerseyPanel panel) {
        jerseyPanel = panel;
        scrollObject = panel.modelHolder;
        Initialize();
    }

    void Update() {
        if (Input.GetMouseButton(0)) {
            if (!isDown && IsWithinRange(Input.mousePosition)) {
                isDown = true;
                initialMousePos = Input.mousePosition;

                initialWorldPos = jerseyCam.ScreenToWorldPoint(initialMousePos);

                timeStart = Time.time;
            }
            if (isDown && Input.mousePosition != initialMousePos) {
                Drag();

                // Rebasing each frame makes every MoveX call incremental rather than cumulative
                // from the press.
                initialMousePos = Input.mousePosition;
                initialWorldPos = jerseyCam.ScreenToWorldPoint(initialMousePos);
            }
        } else if (isDown) {
            isDown = false;
            float t = Time.time - timeStart;
            float d = Input.mousePosition.x - initialMousePos.x;
        }
    }

    private void Drag() {
        float diff = jerseyCam.ScreenToWorldPoint(Input.mousePosition).x - initialWorldPos.x;
        scrollObject.MoveX(diff);
    }

    private bool IsWithinRange(Vector3 pos) {
        // Viewport coordinates run 0 to 1, so with MinMaxY (0.2, 0.6) a press at viewport y 0.5
        // starts a drag and one at 0.7 does not.
        Vector3 p = jerseyCam.ScreenToViewportPoint(pos);
        if (p.x < 0 || p.x > 1) {
            return false;
        } else {
            if (p.y > MinMaxY.x && p.y < MinMaxY.y) {
                return true;
            }
        }
        return false;
    }
}
