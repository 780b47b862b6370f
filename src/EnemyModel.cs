/*
 * Handles an enemy's visible model: the colour ramp and jersey number set when the model is built,
 * animation playback, turning to face the ball, and temporary looks such as a spinning coin,
 * blinking and the ice or duck extras. The isTracking flag is shared by these paths. Rotating and
 * freezing switch ball tracking off, while StopRotating, BackFromCoin and Reset switch it back on.
 * Once StopTracking has run, freezing no longer touches the flag. hasFreeze and hasBounce remember
 * the extras so BackFromCoin can restore what MakeCoin hid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class EnemyModel : ActorModel {

    public EnemyModelType modelType;
    Transform ball;
    bool isCelebrating;
    Tween rotateTween;
    GameObject coinModel;
    bool isBlinking;
    public bool isTracking;
    bool trackingSet;
    bool hasFreeze;
    bool hasBounce;
    string freezeExtraItem = "Prefabs/StarPlayers/Extras/ice";
    string bounceExtraItem = "Prefabs/StarPlayers/Extras/ducky";

    string rampName = "light";
    string freezeItem = "ice";
    string ducky = "ducky";
    public float turnSpeed = 5f;

    public override void Init () {
        // A first roll above 33 (66 of the 100 values) leads to a second roll, which picks dark
        // above 50 and blonde otherwise. Failing the first roll gives light. The split is roughly
        // 34% light, 32% dark and 34% blonde, and CreateModel reads the result.
        rampName = UnityEngine.Random.Range(0,100) > 33 ? UnityEngine.Random.Range(0,100) > 50 ? "dark" : "blonde" : "light";
        base.Init();
    }

    public void ToggleModel (bool toggle) {
        modelHolder.SetActive(toggle);
    }

    public void StartRotating (float rotSpeed) {
        isTracking = false;
        if (rotateTween != null) {
            rotateTween.Kill(false);
        }
        // Spins the model holder a full turn every rotSpeed seconds, looping forever; any earlier
        // tween is killed first so spins never stack.
        rotateTween = modelHolder.transform.DORotate(new Vector3(0, 360, 0), rotSpeed,RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
    }

    public void StopRotating () {
        if (rotateTween != null) {
            rotateTween.Kill(false);
        }
        isTracking = true;
        modelHolder.transform.eulerAngles = new Vector3(0,0,0);
    }

    public void MakeCoin (GameObject mod) {
        if (coinModel != null) {
            Destroy(coinModel);
        }
        coinModel = Instantiate(mod);
        coinModel.transform.SetParent(modelHolder.transform);
        coinModel.transform.localPosition = Vector3.zero;
        coinModel.transform.localScale = Vector3.zero;
        coinModel.transform.DOScale(1, UnityEngine.Random.Range(0.3f, 0.6f)).SetEase(Ease.OutBack);
        // The extras are removed, but hasFreeze and hasBounce stay set so BackFromCoin puts them
        // back.
        currentModel.SetActive(false);

        StartRotating(UnityEngine.Random.Range(1f,3f));
        if (hasFreeze) {
            RemoveExtraItem(freezeItem);
        }
        if (hasBounce) {
            RemoveExtraItem(ducky);
        }
    }

    public void StartBlinking () {
        isBlinking = true;
        StartCoroutine(BlinkPlayer());
    }

    IEnumerator BlinkPlayer () {
        while (isBlinking) {
            yield return new WaitForSeconds(0.1f);
            // Rechecked after the wait so that a toggle cannot land after StopBlinking has made
            // the model visible.
            if (isBlinking) {
                modelHolder.SetActive(!modelHolder.activeSelf);
            }
        }
    }

    public void StopBlinking () {
        isBlinking = false;
        modelHolder.SetActive(true);
    }

    public void BackFromCoin () {
        if (coinModel != null) {
            Destroy(coinModel);
        }
        currentModel.SetActive(true);
        StopRotating();
        StopBlinking();
        if (hasFreeze) {
            ActivateFreeze(true);
        }
        if (hasBounce) {
            ActivateBounce(true);
        }
    }

    public void SetBallTransform (Transform b) {
        ball = b;
        isTracking = true;
    }

    public void StopTracking () {
        isTracking = false;
        trackingSet = true;
    }

    public void Reset () {
        isCelebrating = false;
        isTracking = true;
        trackingSet = false;
    }

    void LateUpdate () {
        if (!initialized || !isTracking) {
            return;
        }
        if (ball == null) {
            return;
        }
        // The model only turns while the enemy is at most 10 units ahead of the ball in z. The
        // target is flattened to the enemy's height, so the model turns only around y, easing by
        // deltaTime times turnSpeed each frame.
        if (transform.position.z - ball.position.z > 10) {
            return;
        }
        Vector3 ballPosition = new Vector3(ball.position.x,transform.position.y,ball.position.z);
        Quaternion toRotation = Quaternion.LookRotation(transform.position-ballPosition);
        modelHolder.transform.rotation = Quaternion.Slerp(modelHolder.transform.rotation, toRotation, Time.deltaTime * turnSpeed);

    }

    public void PlayAnimation (string animationName) {

        if (animator != null) {
            if (!isCelebrating) {
                animator.Play(animationName);
            }
        } else {
            Debug.Log("ANIMATOR NOT FOUND");
        }
    }

    public void Celebrate () {
        StartCoroutine(ActuallyCelebrate());
    }

    IEnumerator ActuallyCelebrate () {
        // The victory animation plays before isCelebrating is set, because PlayAnimation ignores
        // every request once the flag is true.
        yield return new WaitForSeconds(0.25f);
        PlayAnimation("enemy_victory");
        isCelebrating = true;
    }

    public void PauseAnimation (bool t = true) {
        if (animator != null) {
            animator.enabled = !t;
        }
    }

    public void ActivateFreeze (bool activate) {
        if  (activate) {
            GameObject pr = Resources.Load(freezeExtraItem) as GameObject;
            AddExtraItem(pr,freezeItem, Vector3.zero);
        } else {
            RemoveExtraItem(freezeItem);
        }
        // After StopTracking, freezing no longer changes tracking.
        if (!trackingSet) {
            isTracking = !activate;
        }
        hasFreeze = activate;
    }
    public void ActivateBounce (bool activate) {
        if  (activate) {
            GameObject pr = Resources.Load(bounceExtraItem) as GameObject;
            AddExtraItem(pr,ducky, new Vector3(0,0.17f,0));
        } else {
            RemoveExtraItem(ducky);
        }
        hasBounce = activate;
    }
    protected override void CreateModel (GameObject model, TextureSet set) {
        base.CreateModel (model,set);

        if (set == null) {return;}

        // Reading Renderer.material gives each renderer its own material instance, so the ramp
        // change affects this model only.
        Renderer body = currentModel.transform.FindChild("player_body").GetComponent<Renderer>();
        Renderer handL = currentModel.transform.FindChild("player_handL").GetComponent<Renderer>();
        Renderer handR = currentModel.transform.FindChild("player_handR").GetComponent<Renderer>();
        SpriteRenderer jNumber = currentModel.transform.FindChild("player_number").GetComponent<SpriteRenderer>();

        body.material.SetTexture("_ColorRamp", set.headRamps[rampName]);
        handL.material.SetTexture("_ColorRamp", set.headRamps[rampName]);
        handR.material.SetTexture("_ColorRamp", set.headRamps[rampName]);

        if (modelType != EnemyModelType.GOALKEEPER_LEFT_RIGHT && modelType != EnemyModelType.GOALKEEPER_TRACKER) {
            // Index 0 is never chosen, because the integer Range excludes its upper bound;
            // goalkeeper models keep their existing number sprite.
            jNumber.sprite = set.jerseyNumbers[UnityEngine.Random.Range(1,set.jerseyNumbers.Length)];
        }
    }

}
