// Stand-in for UnityEngine.Events.UnityAction: the zero and one argument callback delegates that UnityEvents hold.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
