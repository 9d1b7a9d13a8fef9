/*
 * Flies an effect object from initPos to targetPos in the XY plane along a gravity arc that lasts
 * the straight-line distance divided by speed. Start computes the launch velocity, Update
 * integrates it and turns the sprite along the path, and CheckTimeLine counts the flight time
 * down. When that time is used up, CheckTimeLine dispatches event 1001 and pools or destroys the
 * object; Reset reruns Start so a pooled object can fly again.
 */
using UnityEngine;

namespace Civilization.Lanuch.Utils
{
    public class ShootGravity : EffectInit
    {
        [HideInInspector]
        public Vector3 initPos;

        [HideInInspector]
        public Vector3 targetPos;

        public float speed = 1;

        public float g = -10;

        protected Vector3 SpeedVec;

        protected Vector3 GravityVec;

        protected float time = 1;

        protected float dTime = 0;

        protected bool direction = true;
        // Start is called before the first frame update
        public void Start()
        {
            this.dTime = 0;
            this.transform.position = initPos;
            // Vector2 drops z, so only XY distance sets the flight time, which is then counted
            // down each frame in CheckTimeLine.
            float dis = Vector2.Distance(targetPos, transform.position);

            time = dis / speed;
            float hVec = targetPos.x - transform.position.x;
            // True when the target lies to the left; it picks the sprite's rotation formula in
            // Update.
            direction = hVec < 0;

            // The vertical speed solves dy = vy*t + g*t*t/2; with dy 0, t 2 and g -10, vy comes
            // out as 10.
            SpeedVec = new Vector3(hVec / time, (targetPos.y - transform.position.y) / time - 0.5f * g * time, 0);
            GravityVec = Vector3.zero;
             
        }

        // Update is called once per frame
        public void Update()
        {
            // dTime is elapsed flight time, so gravity's share of the velocity grows linearly;
            // Start resets it to zero.
            GravityVec.y = g * (dTime += Time.deltaTime);
            Vector3 v = (SpeedVec + GravityVec)  * Time.deltaTime;
            transform.position += v;

            // The pitch of this frame's step becomes a Z roll of the sprite, mirrored by direction
            // so both flight sides face along the path.
            Quaternion q1 = Quaternion.LookRotation(v);
            if (direction)
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0, q1.eulerAngles.x - 180));
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(0, 0,360 - q1.eulerAngles.x));
            }

            CheckTimeLine();
        }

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

        public virtual void Reset()
        {
            Start();
        }

        public virtual void CheckTimeLine()
        {
            time -= Time.deltaTime;
            if (time < 0 && gameObject != null)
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
