// Stand-in for Unity's uGUI (UnityEngine.UI): the graphics, their meshes and the controls.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
    }
}
