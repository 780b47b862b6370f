/*
 * Which model and texture set an enemy wears.
 */
public enum EnemyModelType
{
    LEFT_RIGHT,
    SLIDER,
    CHARGER,
    GOALKEEPER_LEFT_RIGHT,
    GOALKEEPER_TRACKER
}
