/*
 * How the ball is moving. DRIBBLE, the default of every kick, comes first.
 */
public enum BallMovementType
{
    DRIBBLE,
    GROUNDED,
    GROUNDED_PERFECT,
    LOBBED,
    LOBBED_PERFECT,
    GOAL_GROUNDED,
    GOAL_LOBBED,
    LOB_MISS_MOVEFORWARD,
    LOST_ON_LOB,
    ENEMY_KICK
}
