using UnityEngine;
namespace Civilization.Lanuch.Utils
{
    /// <summary>
    /// Gravity shot that also spawns a copy of explosionObj at its landing spot.
    /// </summary>
    public class ShootStone : ShootGravity
    {
        [SerializeField]
        public string explosion;

        [HideInInspector]
        public GameObject explosionObj;

        GameObject shootPrefab;


        public override void Destroy()
        {
            base.Destroy();
            if (gameObject != null)
            {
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

        public override void CheckTimeLine()
        {
            time -= Time.deltaTime;
            // Unlike the base check there is no null test on gameObject before the explosion is
            // made, so the explosion is spawned even when that branch is skipped.
            if (time < 0)
            {
                if (explosionObj != null)
                {
                    
                    // Position is the local position, which matches the world landing spot only
                    // when this object has no moved parent.
                    shootPrefab = GameObject.Instantiate(explosionObj, transform.localPosition, Quaternion.identity) as GameObject;

                    // Activated explicitly, since explosionObj may be an inactive template.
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
