/*
 * An image that switches its sprite by integer state keys, each mapped to a sprite name in the
 * serialized state list. In Awake, if neither an atlas nor a sprite name is set, it rebuilds and
 * applies the default state. Otherwise it refreshes the named atlas and leaves the current state
 * at -1 until SetState is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extends;

namespace UnityEngine.UI.Extends
{
    /// <summary>
    /// 比CImage多个SetState接口
    /// </summary>
    public class CStateImage : CImage
    {
        [System.Serializable]
        public class State
        {
            [SerializeField]
            public int key;

            [SerializeField]
            public string spriteName;
        }

        [SerializeField]
        private State[] m_States;
        public State[] States { get { return m_States; } }

        public int CurrentState { get; private set; } = -1;

        [SerializeField]
        private int mDefaultState = 0;

        protected override void Awake()
        {
            if (string.IsNullOrEmpty(CurAtlasName) && string.IsNullOrEmpty(CurSpriteName))
            {
                Reconstruct();
                SetState(mDefaultState);
            }
            else
            {
                ForceFreshAtlas(CurAtlasName);
            }
        }

        /// <summary>
        /// 切换状态
        /// </summary>
        /// <param name="state">切换状态的key值</param>
        public void SetState(int state)
        {
            // CurrentState starts at -1, so the first SetState always applies.
            if (m_States != null && CurrentState != state)
            {
                for (int i = 0; i < m_States.Length; i++)
                {
                    // There is no break: if several entries share a key, each one is applied in
                    // turn and the last one's sprite remains.
                    if (m_States[i].key == state)
                    {
                        CurrentState = state;
                        ChangeSprite(m_States[i].spriteName);
                    }
                }
            }
        }

    }
}
