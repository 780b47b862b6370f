/*
 * Turns mouse button 0 into down, hold, swipe and tap events by polling it on each fixed step.
 * While the button is pressed, OnFingerDown records the start point and time on the first step and
 * raises onDown on every step. Once the press has lasted minHoldTime, it raises onHold for
 * horizontal drags. On release, OnFingerUp compares the end point with the start point and raises
 * either a swipe or a tap. Both thresholds are fractions of the screen size.
 */
using UnityEngine;

public class InputEvent {
    public Vector2 position;
    public InputType type;
    public Vector2 difference;
    public SwipeDirection direction;
    public InputEvent(Vector2 pos, InputType t, Vector2 d = default(Vector2), SwipeDirection dir = SwipeDirection.UP) {
        position = pos;
        type = t;
        difference = d;
        direction = dir;
    }
}
public class PlayerInput : MonocleBehaviour {

    //Computation values
    [Tooltip("Ratio of screen width")]
    public float minSwipeDistanceHorizontal;
    [Tooltip("Ratio of screen height")]
    public float minSwipeDistanceVertical;

    public event OnPlayerInput onDown;
    public event OnPlayerInput onTap;
    public event OnPlayerInput onSwipe;
    public event OnPlayerInput onHold;

    public float minHoldTime;
    bool isFingerDown;
    Vector2 initialPosition;

    [HideInInspector]
    public PlayerDirector playerDirector;

    float timeHeldDown;
    bool isHeld;
    public void Init() {
        // The component starts disabled, so Unity skips FixedUpdate until something enables it.
        enabled = false;
        playerDirector = GetComponent<PlayerDirector>();
        Initialize();
    }


    void FixedUpdate() {
        if (!initialized) {
            return;
        }

    
        if (Input.GetMouseButton(0)) {
            OnFingerDown(Input.mousePosition, Time.fixedTime);
            // The flag is set after the call, so on the first pressed step OnFingerDown still sees
            // false and stores the start point and time.
            isFingerDown = true;
        } else if (isFingerDown && !Input.GetMouseButton(0)) {
            OnFingerUp(Input.mousePosition, Time.fixedTime);
            isFingerDown = false;
        }
    }

    void OnFingerDown(Vector2 position, float t) {
        if (!isFingerDown) {
            initialPosition = position;
            timeHeldDown = Time.fixedTime;
        }
        if (onDown != null) {
            onDown(new InputEvent(position, InputType.DRAW));
        } 

        // isHeld is reset on every step, so at release it reflects only the last pressed step.
        isHeld = false;

        // For example, with a width of 1080 and minSwipeDistanceHorizontal 0.1, a hold fires once
        // the finger is more than 108 px left or right of the start point and the press has lasted
        // longer than minHoldTime.
        if (onHold != null && (Time.fixedTime - timeHeldDown) > minHoldTime) {
            Vector2 dif = position - initialPosition;
            SwipeDirection dir = SwipeDirection.RIGHT;
            if (Mathf.Abs(dif.x) > minSwipeDistanceHorizontal * Screen.width) {
                if (dif.x > 0) {
                    dir = SwipeDirection.RIGHT;
                } else {
                    dir = SwipeDirection.LEFT;
                }
                isHeld = true;
                onHold(new InputEvent(position, InputType.HOLD, dif, dir));
            }
        }


    }

    void OnFingerUp(Vector2 position, float t) {
        if(!initialized) {
            return;
        }

        Vector2 difference = position - initialPosition;
        // Either axis passing its threshold makes this a swipe. The larger absolute axis then
        // picks the direction, which stays UP if no branch matches.
        if (Mathf.Abs(difference.x) > minSwipeDistanceHorizontal * Screen.width || Mathf.Abs(difference.y) > minSwipeDistanceVertical * Screen.height) {
            SwipeDirection direction = SwipeDirection.UP;
            if (Mathf.Abs(difference.x) > Mathf.Abs(difference.y)) {
                // A horizontal release after a hold raises neither a swipe nor a tap, because
                // onHold has already reported that drag. Vertical releases still swipe.
                if (isHeld) {
                    return;
                }
                
                if (difference.x > minSwipeDistanceHorizontal * Screen.width) {
                    direction = SwipeDirection.RIGHT;
                } else if (-difference.x > minSwipeDistanceHorizontal * Screen.width) {
                    direction = SwipeDirection.LEFT;
                } 
            } else {
                if (difference.y > minSwipeDistanceVertical * Screen.height) {
                    direction = SwipeDirection.UP;
                } else if (-difference.y > minSwipeDistanceVertical * Screen.height) {
                    direction = SwipeDirection.DOWN;
                } 
            }
            if (onSwipe != null) {
                onSwipe(new InputEvent(position, InputType.SWIPE, difference, direction));
            }
        } else {
            // Movement under both thresholds counts as a tap.
            if (onTap != null) {
                onTap(new InputEvent(position, InputType.TAP));
            }
        }
    }
}
