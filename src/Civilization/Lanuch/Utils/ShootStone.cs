/*
 * Gravity projectile that, when its flight time runs out, spawns an activated copy of explosionObj
 * at its landing point. It then dispatches event 1001 and returns itself to prefabPools or
 * destroys itself, like its base.
 */
using UnityEngine;
namespace Civilization.Lanuch.Utils
{
    public class ShootStone : ShootGravity
    {
        [SerializeField]
        public string explosion;

        [HideInInspector]
        public GameObject explosionObj;

        GameObject shootPrefab;


        public override void Destroy()
        {
            // The base returns the object to its pool, or destroys it.
            base.Destroy();
        }

        public override void CheckTimeLine()
        {
            time -= Time.deltaTime;
            if (time < 0)
            {
                // Without an explosionObj, only the event and the pooling or destruction happen.
                if (explosionObj != null)
                {
                    
                    // The landing spot is the world position.
                    shootPrefab = GameObject.Instantiate(explosionObj, transform.position, Quaternion.identity) as GameObject;

                    // Activated explicitly so the copy runs even if explosionObj itself is
                    // inactive.
                    shootPrefab.SetActive(true);
                }
                if (gameObject != null)
                {

                    DispatchEvent(new EffectInitEvent(1001, this));
                    if (prefabPools != null)
                    {
                        prefabPools.PushItem(gameObject);
                    }
                    else
                    {
                        Destroy(gameObject);
                    }
                }
                
            }
        }
    }
}
