// Stand-in for UnityEngine.Renderer: its materials. material/materials hand out this renderer's own
// copies of the shared materials (made on first use, as Unity does), so SetTexture on one model leaves others alone.
namespace UnityEngine
{
    public class Renderer : Component
    {
        /// <summary>The assets this renderer draws with (prefab: "sharedMaterials": ["@path"]).</summary>
        public Material[] sharedMaterials = new Material[0];

        // Instance id of the renderer whose own copies sharedMaterials are (0: still the shared assets). A clone
        // carries the original's id, so it makes its own copies on first use too.
        int m_MaterialsOwnerId;

        bool OwnsMaterials
        {
            get { return m_MaterialsOwnerId == GetInstanceID(); }
            set { m_MaterialsOwnerId = value ? GetInstanceID() : 0; }
        }

        /// <summary>This renderer's own first material (a copy of the shared one, or a blank one if it had none).</summary>
        public Material material
        {
            get
            {
                Material[] own = materials;
                return own[0];
            }
            set
            {
                if (sharedMaterials == null || sharedMaterials.Length == 0) sharedMaterials = new Material[1];
                sharedMaterials[0] = value;
            }
        }

        public Material[] materials
        {
            get
            {
                if (sharedMaterials == null || sharedMaterials.Length == 0) sharedMaterials = new Material[1];
                if (!OwnsMaterials)
                {
                    for (int i = 0; i < sharedMaterials.Length; i++)
                    {
                        Material src = sharedMaterials[i];
                        Material copy = src != null ? new Material(src) : new Material { name = "Default-Material" };
                        copy.name = copy.name + " (Instance)";
                        sharedMaterials[i] = copy;
                    }
                    OwnsMaterials = true;
                }
                return (Material[])sharedMaterials.Clone();
            }
            set
            {
                sharedMaterials = value != null ? (Material[])value.Clone() : new Material[0];
                OwnsMaterials = true;
            }
        }
    }
}
