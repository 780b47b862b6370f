/*
 * Ties the generic actor collider to Ball, adding no members.
 */
using UnityEngine;

public class PlayerBallCollider : ActorCollider<Ball> {

}
