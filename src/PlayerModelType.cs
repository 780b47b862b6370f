/*
 * Which model of a player model list a player wears: the team's own model or one of the five
 * star player kinds (the FLASH, ICE, BALOON, RUBBER and SHIELD star players of the store).
 */
public enum PlayerModelType
{
    NORMAL,
    FLASH,
    ICE,
    BALOON,
    RUBBER,
    SHIELD
}
