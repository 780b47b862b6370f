// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): the game only names its namespace in `using`
// directives, so this marker type is all there is.
namespace HedgehogTeam.EasyTouch
{
    public static class EasyTouch
    {
    }
}
