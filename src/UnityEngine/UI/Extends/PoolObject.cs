namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// pool object of this gameobject
    /// </summary>
    [AddComponentMenu("")]
    [DisallowMultipleComponent()]
    public class PoolObject : MonoBehaviour
    {
        /// <summary>
        /// Marks the pool this object belongs to and whether it is in it now.
        /// </summary>
        public string PoolName;
        public bool isPooled;
    }
}
