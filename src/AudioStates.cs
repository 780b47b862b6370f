/*
 * The sound a ball kick leads to.
 */
public enum AudioStates
{
    BLAZE_METER_ADD_UP,
    LOBBED_PASS,
    PERFECT_GROUNDED_PASS
}
