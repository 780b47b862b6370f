/*
 * Specializes ActorCollider for Player and adds no members of its own.
 */
using UnityEngine;

public class EnemyPlayerCollider : ActorCollider<Player> {

}
