/*
 * Moves the camera between two stored poses, main menu and game over. The first two methods jump
 * there at once by setting world position and Euler rotation.
 */
using UnityEngine;

using DG.Tweening;

public class UI_CameraController : MonoBehaviour {

    public Vector3 gameOverPosition;
    public Vector3 gameOverRotation;

    public Vector3 mainMenuPosition;
    public Vector3 mainMenuRotation;

    public void CameraToMainMeun() {

        transform.position = mainMenuPosition;
        transform.rotation = Quaternion.Euler(mainMenuRotation);
    }

    public void CameraToGameOver() {
        transform.position = gameOverPosition;
        transform.rotation = Quaternion.Euler(gameOverRotation);
    }

    /// <summary>
    /// This path tweens local position and rotation over one second. It ends at the same pose as
    /// CameraToMainMeun only when the camera has no parent, or its parent sits at the origin.
    /// </summary>
    public void GameOverToMainMenu() {
        transform.DOLocalMove(mainMenuPosition, 1);
        transform.DOLocalRotate(mainMenuRotation, 1);
    }
}
