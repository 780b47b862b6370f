// Stand-in for UnityEngine.Light and its LightShadows enum: a light whose shadow setting is kept.
namespace UnityEngine
{
    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.None;
    }

    public enum LightShadows { None = 0, Soft = 2 }
}
