/*
 * Restarts a UI effect hierarchy. Collect caches the delayed-activation, animation and particle
 * components under this object, including inactive ones, into serialized arrays, and ResetEffect
 * later walks those cached arrays to rewind each entry. Because ResetEffect only reads the arrays,
 * Collect must run again after children are swapped or moved, or the reset misses new parts and
 * skips destroyed ones as null entries.
 */
using UnityEngine;

namespace UnityEngine.UI.Extends
{
    public class EffectWatcher : MonoBehaviour
    {
        [SerializeField]
        private NcEffectAniBehaviour[] nceffectanibehaviour;
        [SerializeField]
        private NcDelayActive[] ncdelayactive;
        [SerializeField]
        private ParticleSystem[] particlesystem;

        /// <summary>
        /// 固定使用方法，
        /// 如果修改特效位置，切换特效，修改了子节点
        /// 需调用Collect来收集组件
        /// </summary>
        public void Collect()
        {
            // Passing true includes inactive children, so effects that are hidden at collect time
            // are still reset.
            ncdelayactive = gameObject.GetComponentsInChildren<NcDelayActive>(true);
            nceffectanibehaviour = gameObject.GetComponentsInChildren<NcEffectAniBehaviour>(true);
            particlesystem = gameObject.GetComponentsInChildren<ParticleSystem>(true);
        }

        /// <summary>
        /// 重设特效参数，
        /// ui打开此接口一次
        /// </summary>
        [ContextMenu("ResetEffect")]
        public void ResetEffect()
        {
            if (ncdelayactive != null)
            {
               // Each component group has its own try block, so an exception stops the rest of
               // that group while the later groups still reset.
               try
                {
                    for (int i = 0; i < ncdelayactive.Length; i++)
                    {
                        if (ncdelayactive[i] != null)
                        {
                            ncdelayactive[i].ResetAnimation();
                        }
                    }
                }
               catch (System.Exception)
                {
                }
            }

            if (nceffectanibehaviour != null)
            {
                try
                {
                    for (int i = 0; i < nceffectanibehaviour.Length; i++)
                    {
                        if (nceffectanibehaviour[i] != null)
                        {
                            nceffectanibehaviour[i].ResetAnimation();
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            if (particlesystem != null)
            {
                try
                {
                    for (int i = 0; i < particlesystem.Length; i++)
                    {
                        ParticleSystem ps = particlesystem[i];
                        if (ps != null)
                        {
                            // Stop then Clear removes particles already alive, and setting time to
                            // 0 rewinds the system so Play starts it from the beginning.
                            ps.Stop();
                            ps.Clear();
                            ps.time = 0;
                            ps.Play();
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
