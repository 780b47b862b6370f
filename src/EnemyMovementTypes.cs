/*
 * How EnemyGridMovement moves an enemy. LEFT_RIGHT comes first, as enemies that never set a type
 * rely on it being the default.
 */
public enum EnemyMovementTypes
{
    LEFT_RIGHT,
    GAANDU,
    SLIDE,
    GOAL_JUMP,
    GOAL_SLIDE,
    CHARGE,
    JUMP_OVER,
    FLY_AWAY
}
