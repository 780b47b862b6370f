/*
 * Tags a player texture data set, one per player model.
 */
public enum PlayerJerseyType
{
    TYPE1,
    TYPE2,
    TYPE3
}
