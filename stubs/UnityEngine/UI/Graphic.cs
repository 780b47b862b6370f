// Stand-in for UnityEngine.UI.Graphic: the base of drawn UI (colour, material, rectTransform).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        [SerializeField] protected Material m_Material;

        // The material handed out when none is set: each graphic gets its own, made on first use (a clone makes
        // its own too, as m_DefaultMaterialOwnerId then is not its id).
        Material m_DefaultMaterial;
        int m_DefaultMaterialOwnerId;

        /// <summary>The set material, or this graphic's default one.</summary>
        public virtual Material material
        {
            get
            {
                if (m_Material != null) return m_Material;
                if (m_DefaultMaterial == null || m_DefaultMaterialOwnerId != GetInstanceID())
                {
                    m_DefaultMaterial = new Material { name = "Default UI Material" };
                    m_DefaultMaterialOwnerId = GetInstanceID();
                }
                return m_DefaultMaterial;
            }
            set { m_Material = value; }
        }

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
