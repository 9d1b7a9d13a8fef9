/*
 * Serialized settings for one battle effect: an id and name, a cycle, timing and speed values, and
 * two groups of alpha and colour settings. Each group has a bool on/off flag followed by a style,
 * a target value and a duration, but the class does not tie the flag to its values; any gating is
 * up to the code reading them. All members are read-only getters.
 */
using System;
using UnityEngine;

namespace Civilization.Lanuch.Serializer
{
    [Serializable]
    public class BattleEffectInfo
    {
        [SerializeField]
        private string id;
        [SerializeField]
        private int cycle;					//周期时间
        [SerializeField]
        private string name;
        /// <summary>
        /// Both floats are returned as stored, with no clamping of zero or negative values.
        /// </summary>
        [SerializeField]
        private float destroyTime;
        [SerializeField]
        private float actionSpeed;
        /// <summary>
        /// The alpha flag; AlphaStyle, AlphaValue and AlphaDuration are returned the same whether
        /// this is true or false.
        /// </summary>
        [SerializeField]
        private bool alpha;
        [SerializeField]
        private int alphaStyle;
        [SerializeField]
        private float alphaValue;
        [SerializeField]
        private float alphaDuration;
        /// <summary>
        /// Colour flag working like the alpha one, with its target held as a UnityEngine.Color.
        /// </summary>
        [SerializeField]
        private bool color;
        [SerializeField]
        private int colorStyle;
        /// <summary>
        /// A struct, so ColorValue returns a copy and edits to it do not reach the record.
        /// </summary>
        [SerializeField]
        private UnityEngine.Color colorValue;
        [SerializeField]
        private float colorDuration;

        public string ID
        {
            get
            {
                return this.id;
            }
        }

        public int Cycle
        {
            get
            {
                return this.cycle;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public float DestroyTime
        {
            get
            {
                return this.destroyTime;
            }
        }

        public float ActionSpeed
        {
            get
            {
                return this.actionSpeed;
            }
        }

        public bool Alpha
        {
            get
            {
                return this.alpha;
            }
        }

        public int AlphaStyle
        {
            get
            {
                return this.alphaStyle;
            }
        }

        public float AlphaValue
        {
            get
            {
                return this.alphaValue;
            }
        }

        public float AlphaDuration
        {
            get
            {
                return this.alphaDuration;
            }
        }

        public bool Color
        {
            get
            {
                return this.color;
            }
        }

        public int ColorStyle
        {
            get
            {
                return this.colorStyle;
            }
        }

        public UnityEngine.Color ColorValue
        {
            get
            {
                return this.colorValue;
            }
        }

        public float ColorDuration
        {
            get
            {
                return this.colorDuration;
            }
        }
    }
}
