/*
 * What the jersey pick button offers for the jersey on show.
 */
public enum JERSEYSTATE
{
    PICK,
    BUYWITHCOINS,
    BUYWITHMONEY
}
