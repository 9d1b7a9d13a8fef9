/*
 * Pools copies of a prefab. NextAvailableObject reuses the most recently returned object or makes
 * a new one under the pool, and ReturnObjectToPool deactivates an object, puts it back under the
 * pool and stacks it for reuse.
 */
using System.Collections.Generic;

namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// Copies of poolObjectPrefab for a list to reuse: a returned object waits, inactive, under
    /// the pool until it is handed out again.
    /// </summary>
    public class ScrollRectPool : MonoBehaviour
    {
        public GameObject poolObjectPrefab;

        private readonly Stack<PoolObject> mAvailable = new Stack<PoolObject>();

        public GameObject NextAvailableObject(bool autoActive)
        {
            PoolObject poolObject = null;
            // Entries that now compare equal to null, such as destroyed objects, are popped and
            // dropped rather than handed out.
            while (poolObject == null && mAvailable.Count > 0)
            {
                poolObject = mAvailable.Pop();
            }
            if (poolObject == null)
            {
                GameObject go = Instantiate(poolObjectPrefab, transform) as GameObject;
                poolObject = go.GetComponent<PoolObject>();
                if (poolObject == null)
                {
                    poolObject = go.AddComponent<PoolObject>();
                }
                poolObject.PoolName = name;
            }
            poolObject.isPooled = false;
            poolObject.gameObject.SetActive(autoActive);
            return poolObject.gameObject;
        }

        public void ReturnObjectToPool(PoolObject poolObject)
        {
            // isPooled stops a second return from stacking the same object twice, which would hand
            // it out to two users.
            if (poolObject == null || poolObject.isPooled)
            {
                return;
            }
            poolObject.isPooled = true;
            poolObject.gameObject.SetActive(false);
            poolObject.transform.SetParent(transform, false);
            mAvailable.Push(poolObject);
        }
    }
}
