/*
 * Drives the player's visible model: random skin and hair colouring, a blinking effect, a
 * rotate-out and rotate-in model swap for star players, and turning to face the ball each frame.
 * Init picks the colour type before base.Init runs. CreateModel then uses that type to choose
 * colour ramps. The doLook flag gates the LateUpdate turning while a swap plays.
 */
using UnityEngine;
using System.Collections;

public class PlayerModel : ActorModel {

    public float turnSpeed = 5f;
    public PlayerModelType modelType;

    Transform ball;
    string type;
    bool doLook;

    bool isBlinking;

    public override void Init() {
        // Random.Range(0, 100) returns 0 to 99, so 66 of the 100 values give "light".
        type = Random.Range(0, 100) < 66 ? "light" : "dark";

        doLook = true;
        base.Init();
    }

    public void SetBallTransform(Transform b) {
        ball = b;
    }

    public void StartBlinking() {
        isBlinking = true;
        StartCoroutine(BlinkPlayer());
    }

    IEnumerator BlinkPlayer() { 
        while (isBlinking) {
            yield return new WaitForSeconds(0.1f);

            // The flag is checked again after the wait, so a toggle landing just after
            // StopBlinking cannot hide the model.
            if(isBlinking) {
                currentModel.SetActive(!currentModel.activeSelf);
            }
        }
    }

    public void StopBlinking() {
        isBlinking = false;
        // The model is forced visible because blinking may have stopped while it was hidden.
        currentModel.SetActive(true);
    }

    public void SetNewModelForStar(GameObject model) {
        doLook = false;
        PlayAnimation("rotate_out");
        StartCoroutine(ActuallySetNewModel(model));
    }

    IEnumerator ActuallySetNewModel(GameObject model) {
        // The wait matches the length of the clip now reported on animator layer 0, or one frame
        // if none is reported.
        AnimatorClipInfo[] clipInfo = animator.GetCurrentAnimatorClipInfo(0);
        if (clipInfo.Length > 0) {
            yield return new WaitForSeconds(clipInfo[0].clip.length);
        } else {
            yield return null;
        }
        // Passing a null set means CreateModel returns after the base call, so no textures or
        // number are applied.
        SetNewModel(model, null);
        PlayAnimation("rotate_in");
        clipInfo = animator.GetCurrentAnimatorClipInfo(0);
        if (clipInfo.Length > 0) {
            yield return new WaitForSeconds(clipInfo[0].clip.length);
        }
        // Turning toward the ball resumes only after the rotate-in clip's length has passed.
        doLook = true;
    }

    protected override void CreateModel(GameObject model, TextureSet set) {
        base.CreateModel(model, set);
        if (set == null) {
            return;
        }
        Renderer headR = currentModel.transform.FindChild("player_head").GetComponent<Renderer>();
        Renderer bodyR = currentModel.transform.FindChild("player_body").GetComponent<Renderer>();
        Renderer handL = currentModel.transform.FindChild("player_handL").GetComponent<Renderer>();
        Renderer handR = currentModel.transform.FindChild("player_handR").GetComponent<Renderer>();
        Renderer legsR = currentModel.transform.FindChild("player_legs").GetComponent<Renderer>();
        SpriteRenderer numberR = currentModel.transform.FindChild("player_number").GetComponent<SpriteRenderer>();

        headR.material.SetTexture("_MainTex", set.headTexture);
        string realType = type;
        // Only "light" players can become "blonde", on a roll of 51 to 99 (49 of 100). Only the
        // head ramp uses this; jersey, hands and shorts keep the base type.
        if(type == "light") {
            int probability = Random.Range(0, 100);
            if (probability > 50) {
                realType = "blonde";
            }
        }
        headR.material.SetTexture("_ColorRamp", set.headRamps[realType]);
        bodyR.material.SetTexture("_MainTex", set.jerseyTexture);
        bodyR.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        handL.material.SetTexture("_MainTex", set.jerseyTexture);
        handL.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        handR.material.SetTexture("_MainTex", set.jerseyTexture);
        handR.material.SetTexture("_ColorRamp", set.jerseyRamps[type]);
        legsR.material.SetTexture("_MainTex", set.shortTexture);
        legsR.material.SetTexture("_ColorRamp", set.shortRamps[type]);
        // The integer Random.Range excludes its upper bound and starts at 1, so the index runs
        // from 1 to Length - 1 and the first sprite is never picked.
        numberR.sprite = set.jerseyNumbers[Random.Range(1, set.jerseyNumbers.Length)];

    }
    public void PlayAnimation(string animationName) {
        if (animator != null) {
            animator.Play(animationName);
        } else {
            Debug.Log("ANIMATOR NOT FOUND");
        }
    }

    void LateUpdate() {
        if (!initialized) {
            return;
        }

        if ((ball == null || !doLook)) {
            return;
        }
        
        Vector3 target = new Vector3(ball.position.x, transform.position.y, ball.position.z);
        // When the ball is within 0.5 on both x and z, a point one unit forward is used instead.
        // This keeps the look direction from being near zero.
        if (Mathf.Abs(ball.position.z - transform.position.z) < 0.5f) {
            if (Mathf.Abs(transform.position.x - ball.position.x) < 0.5f) {
                target = transform.position + Vector3.forward;
            }
        }
        // The look direction points from the target to the player, so the holder's forward axis
        // faces away from the ball.
        Quaternion targetR = Quaternion.LookRotation(transform.position - target);
        // The slerp fraction is deltaTime × turnSpeed. At 60 fps with turnSpeed 5, it closes about
        // 8% of the remaining angle each frame.
        modelHolder.transform.rotation = Quaternion.Slerp(modelHolder.transform.rotation, targetR, Time.deltaTime * turnSpeed);
    }
}
