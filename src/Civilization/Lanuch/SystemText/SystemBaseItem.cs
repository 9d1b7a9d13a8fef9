/*
 * Base class for a floating system message that fades out and then resets itself. A subclass's
 * Init calls Beigin, which raises OnBeigin and starts the timer through Move. Update then fades
 * every collected Graphic along colorCurve once Delay has passed, and calls Finish after Time
 * seconds. Finish, also reached by moving to index 3, returns the item to index -1, alpha 0 and
 * its start position, then raises OnFinish. Index values -1 to 3 are stacked slots, and one
 * VarStore carries the data for every callback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Civilization.Core.Var;
using Civilization.Launch.Helpers;
namespace Civilization.Lanuch.SystemText
{
    /// <summary>
    /// 系统文本
    /// </summary>
    public abstract class SystemBaseItem : MonoBehaviour
    {
        /// <summary>
        /// Item State
        /// </summary>
        public State state { get; private set; }
        /// <summary>
        /// content
        /// </summary>
        public string Content { get; protected set; }
        /// <summary>
        /// Each callback gets the shared store with the state as an int at position 0, and OnFinish
        /// also gets the item at position 1. The store is cleared before each call, so its data
        /// should be read during the callback.
        /// </summary>
        public delegate void ItemStateDelegate(VarStore varStore);
        /// <summary>
        /// 开始状态
        /// </summary>
        public ItemStateDelegate OnBeigin;
        /// <summary>
        /// 移动状态
        /// </summary>
        public ItemStateDelegate OnMoving;
        /// <summary>
        /// 结束状态
        /// </summary>
        public ItemStateDelegate OnFinish;
        /// <summary>
        /// Beigin Move Auto Rest
        /// </summary>
        [Tooltip("Beigin Move Auto Rest")]
        public bool AutoRest = true;


        /// <summary>
        /// Setting Index calls OnIndexChange only when the value actually changes. Writing this
        /// field directly, as Finish does, skips that call.
        /// </summary>
        [Range(-1, 4)]
        [SerializeField]
        private int index = -1;
        /// <summary>
        /// 索引
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                if (value != index)
                {
                    index = value;
                    OnIndexChange();
                }
            }
        }
        /// <summary>
        /// gameObject moving up height
        /// </summary>
        [Tooltip("gameObject moving up height")]
        public float Height = 100;
        /// <summary>
        /// gameObject moving time
        /// </summary>
        [Tooltip("gameObject moving time")]
        public float Time = 2;
        /// <summary>
        /// Move AnimationCurve
        /// </summary>
        [Tooltip(" Move AnimationCurve")]
        public AnimationCurve posCurve;

        public AnimationCurve colorCurve;

        public bool useAphla = true;

        /// <summary>
        /// Record start Position
        /// </summary>
        [Tooltip("Record start Position")]
        private Vector3 StartPosition;
        /// <summary>
        /// Temp Position
        /// </summary>
        [Tooltip("Temp Position")]
        private Vector3 vTempPosition;

        /// <summary>
        /// moving process between 0 to Time
        /// </summary>
        [Tooltip("moving process between 0 to Time")]
        private float Process;

        /// <summary>
        /// Seconds after the move starts before the fade begins.
        /// </summary>
        public float Delay = 0.5f;

        private float mStartTime;
        
        /// <summary>
        /// Cleared and refilled before each callback, and released in OnDestroy.
        /// </summary>
        private VarStore varStore = VarStore.CreateVarStore();
        
        public abstract void Init(VarStore varStore);

        public abstract SystemType GetSystemType();

        private List<Graphic> graphicList = new List<Graphic>();

        /// <summary>
        /// -1 hides the item at the local origin, 0 makes it fully opaque, and 3 ends it; slots 1
        /// and 2 change nothing here.
        /// </summary>
        protected virtual void OnIndexChange()
        {
            switch (Index)
            {
                case -1:
                    SetAphal(0f);
                    this.transform.localPosition = new Vector3(0, 0, 0);
                    break;
                case 0:
                    SetAphal(1f);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    state = State.End;
                    Finish();
                    break;
                default:
                    break;
            }
        }

        protected virtual void Beigin()
        {
            state = State.Start;
            if (OnBeigin != null)
            {
                varStore.Clear();
                varStore.AddInt((int)state);
                OnBeigin(varStore);
            }
            Move();
        }

        /// <summary>
        /// Writes -1 to the field instead of going through Index, so ending from the index-3 branch
        /// does not re-enter OnIndexChange.
        /// </summary>
        protected virtual void Finish()
        {
            index = -1;
            state = State.End;
            SetAphal(0f);
            this.transform.localPosition = StartPosition;
            vTempPosition = StartPosition;
            if (OnFinish != null)
            {
                varStore.Clear();
                varStore.AddInt((int)state);
                varStore.AddObject(this);
                OnFinish(varStore);
            }
        }

        /// <summary>
        /// Move
        /// </summary>
        protected virtual void Move()
        {
            mStartTime = UnityEngine.Time.time;
            state = State.Moving;
        }

        /// <summary>
        /// Seconds since mStartTime, which Move and Rest set.
        /// </summary>
        public float RunTimer { get { return UnityEngine.Time.time - mStartTime; } }

        /// <summary>
        /// Drops every callback, so callbacks must be attached after this runs. It also restores
        /// the start position and full alpha and restarts the timer.
        /// </summary>
        public virtual void Rest()
        {
            OnBeigin = null;
            OnMoving = null;
            OnFinish = null;
            mStartTime = UnityEngine.Time.time;
            varStore.Clear();
            this.transform.localPosition = StartPosition;
            vTempPosition = StartPosition;
            Process = 0;
            SetAphal(1f);
        }

        /// <summary>
        /// Collects the Graphics on this object and its children so that SetAphal can fade them
        /// together. The start position is fixed at the local origin.
        /// </summary>
        protected virtual void Start()
        {
            
            StartPosition = Vector3.zero;
            vTempPosition = StartPosition;
            graphicList.Clear();
            this.GetComponents(graphicList);
            var tList = new List<Graphic>();
            this.GetComponentsInChildren(tList);
            if (tList != null && tList.Count > 0)
            {
                for (int i = 0; i < tList.Count; i++)
                {
                    graphicList.Add(tList[i]);
                }
            }
        }

        protected virtual void OnDestroy()
        {
            if (varStore != null)
            {
                varStore.Clear();
                varStore.Destroy();
            }
            OnBeigin = null;
            OnMoving = null;
            OnFinish = null;
        }

        /// <summary>
        /// Only logs an error while Time is zero or less or posCurve has no keys. With useAphla on
        /// and an empty colorCurve, it returns before the time check, so Finish is not reached from
        /// here.
        /// </summary>
        void Update()
        {
            if (Time <= 0)
            {
                LogHelper.LogError("Time<=0");
                return;
            }
            if (posCurve.length == 0)
            {
                LogHelper.LogError("posCurve Animation is Null ");
                return;
            }
            if (state == State.Moving)
            {
                if (RunTimer < Time)
                {
                    if (useAphla)
                    {
                        if (colorCurve.length == 0)
                        {
                            return;
                        }
                        if (RunTimer > Delay)
                        {
                            // Maps the time after Delay onto 0 to 1. With Time 2, Delay 0.5 and
                            // RunTimer 1.25, this is 0.75 / 1.5 = 0.5, and the alpha becomes 1
                            // minus the curve value at that point.
                            float Percentage = (RunTimer - Delay) / (Time - Delay);
                            float colorValue = colorCurve.Evaluate(Percentage);
                            float aphal = Mathf.Lerp(1, 0, colorValue);
                            SetAphal(aphal);
                        }
                    }
                }
                else
                {
                    Finish();
                }
            }
        }

        /// <summary>
        /// Replaces only the alpha of each collected Graphic, keeps its colour, and skips null
        /// entries.
        /// </summary>
        protected void SetAphal(float phala)
        {
            if (graphicList != null && graphicList.Count > 0)
            {
                Graphic graphic = null;
                for (int i = 0; i < graphicList.Count; i++)
                {
                    graphic = graphicList[i];
                    if (graphic != null)
                    {
                        graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, phala);
                    }
                }
            }
        }
    }
}
