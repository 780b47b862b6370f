/*
 * Ball-filtered trigger for an enemy's wall and body children; its behaviour is inherited.
 */
using UnityEngine;

public class EnemyBallCollider : ActorCollider<Ball> {
}
