// Stand-in for UnityEngine.Font: a named font asset that Text and TextMesh refer to.
namespace UnityEngine
{
    public class Font : Object
    {
        public Font() { }

        public Font(string name)
        {
            this.name = name;
        }
    }
}
