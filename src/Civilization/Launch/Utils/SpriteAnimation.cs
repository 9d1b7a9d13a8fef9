/*
 * Plays the frames array on the object's SpriteRenderer at realFrameRate frames per second,
 * backward when that rate is negative, also in edit mode. Play enables the component and shows the
 * current frame; Update then advances one frame each time the due time mUpdate has passed, and
 * UpdateSprite draws that frame and sets the next due time. Its own dispatcher reports 95001 at
 * each pass end, 95002 on Pause, 95003 at keyIndex and 95004 at the sound frame. Stop only marks
 * that the next pass end should halt, while Pause halts at once.
 */
using Civilization.Launch.Delegate;
using Civilization.Launch.Event;
using Civilization.Launch.Helpers;
using System;
using UnityEngine;

namespace Civilization.Launch.Utils
{
    [RequireComponent(typeof(SpriteRenderer))]
    [ExecuteInEditMode]
    public class SpriteAnimation : MonoBehaviour,IEventDispatcher
    {
        /// <summary>
        /// Created once in Awake and reused for every dispatch.
        /// </summary>
        private BubbleEvent eventKey;
        private BubbleEvent pauseEvent;
        private BubbleEvent soundEvent;
        private BubbleEvent finishedEvent;

        [SerializeField]
        public int framerate = 30;
        public bool loop = true;
        public int frameIndex = 0;

        public string animationName;

        public bool ignoreTimeScale;

        public bool keyEvent = false;

        /// <summary>
        /// Compared with the index about to be shown before wrapping, so -1 or frames.Length can
        /// match at a pass end.
        /// </summary>
        public int keyIndex = -1;

        /// <summary>
        /// Multiplier on framerate, where 0 means none. Framerate 30 with speed 1.5 gives ceil(45)
        /// = 45 frames per second, and speed -1 gives -30, which plays backward.
        /// </summary>
        public float speed = 0;

        public int defaultIndex = 0;

        public Character.Data.AnimationSound sound;

        /// <summary>
        /// Array of sprites used by the animation.
        /// </summary>
        public Sprite[] frames;

        /// <summary>
        /// Actual real time to use for this frame.
        /// </summary>
        private int realFrameRate { get { return speed == 0 ? framerate : Mathf.CeilToInt(framerate * speed); } }

        /// <summary>
        /// Whether this animation is currently playing.
        /// </summary>

        public bool isPlaying { get { return enabled; } }

        private SpriteRenderer mUnitySprite;

        /// <summary>
        /// Animation framerate, and the speed multiplier for the animation.
        /// </summary>

        public int framesPerSecond { get { return framerate; } set { framerate = value; } }

        //是否暂时
        private bool stop = false;

        /// <summary>
        /// Time, on the clock chosen by ignoreTimeScale, at which the next frame is due.
        /// </summary>
        private float mUpdate;

        private EventDispatcher m_dispatcher = new EventDispatcher();

        /// <summary>
        /// Start or resume the animation.
        /// </summary>
        public void Play()
        {
            if (frames != null && frames.Length > 0)
            {
                if (!enabled && !loop)
                {
                    // Only a halted, non-looping animation is checked. If the next step would
                    // leave the array, the last pass finished, so it rewinds; with 8 frames at
                    // index 7 playing forward, index 8 resets to defaultIndex.
                    int index = realFrameRate > 0 ? frameIndex + 1 : frameIndex - 1;

                    //动画进度已经播放过 恢复到起点
                    if (index < 0 || index >= frames.Length)
                    {
                        frameIndex = realFrameRate < 0 ? frames.Length - 1 : defaultIndex;
                    }
                }

                stop = false;
                enabled = true;
                UpdateSprite();

            }
        }



        /// <summary>
        /// Pause the animation.
        /// </summary>

        public void Pause()
        {
            // Disabling stops Update, so frameIndex is kept and Play resumes from it unless the
            // pass had finished.
            enabled = false;

            DispatchEvent(pauseEvent);
        }

        /// <summary>
        /// Set the animation to reset itself next frame
        /// </summary>
        public void Stop()
        {
            // Checked only at a pass end in Update, where it halts even a looping animation.
            stop = true;
        }


        /// <summary>
        /// Resets the animation to the beginning.
        /// </summary>

        public void ResetToBeginning()
        {
            stop = false;
            frameIndex = realFrameRate < 0 ? frames.Length - 1 : defaultIndex; ;
            UpdateSprite();
        }

        /// <summary>
        /// Ensure we have a sprite to animate.
        /// </summary>

        void Awake()
        {
            if (mUnitySprite == null)
            {
                mUnitySprite = GetComponent<SpriteRenderer>();

                // With no renderer the component disables itself and returns before creating the
                // events, which then stay null.
                if (mUnitySprite == null)
                {
                    enabled = false;
                    return;
                }
            }

            if(eventKey == null)
            {
                eventKey = new BubbleEvent(95003, null);
            }
            if (pauseEvent == null)
            {
                pauseEvent = new BubbleEvent(95002, null);
            }
            if (soundEvent == null)
            {
                soundEvent = new BubbleEvent(95004, null);
            }
            if (finishedEvent == null)
            {
                finishedEvent = new BubbleEvent(95001, null);
            }
        }

        void Start()
        {
            Play();
        }

        public void Destroy()
        {
            m_dispatcher.Destroy();
            m_dispatcher = null;
        }
        /// <summary>
        /// Update the animation.
        /// </summary>

        void Update()
        {
            if (frames == null || frames.Length == 0)
            {
                enabled = false; return;
            }

            // A zero rate freezes on the current frame without disabling.
            if (realFrameRate == 0) return;

            // Advance the animation frame
            float time = ignoreTimeScale ? RealTime.time : Time.time;

            // At most one frame advances per Update, and the next due time counts from now, so
            // missed frames are dropped rather than caught up.
            if (mUpdate < time)
            {
                mUpdate = time;

                int index = realFrameRate > 0 ? frameIndex + 1 : frameIndex - 1;

                if (keyEvent&&index == keyIndex)
                {
                    DispatchEvent(eventKey);
                }
                //产生音效
                if (sound != null && sound.Index == index)
                {
                    DispatchEvent(soundEvent);
                }

                if (index < 0 || index >= frames.Length)
                {

                    //播放结束
                    DispatchEvent(finishedEvent);

                    // On halting the frame is not wrapped, so the last shown frame stays on
                    // screen; a looping animation falls through and wraps.
                    if (!loop || stop)
                    {
                        enabled = false;
                        return;
                    }
                }

                // Wraps into range: with 8 frames, index 8 becomes 0 and -1 becomes 7.
                frameIndex = NGUIMath.RepeatIndex(index, frames.Length);
                UpdateSprite();
            }
        }
        /// <summary>
        /// Change the sprite frame.
        /// </summary>

        void UpdateSprite()
        {
            float time = ignoreTimeScale ? RealTime.time : Time.time;

            // Abs keeps the interval positive for reverse play; at 30 frames per second the next
            // frame is due 1/30 s later.
            if (realFrameRate != 0)
                mUpdate = time + Mathf.Abs(1f / realFrameRate);

            if (mUnitySprite != null)
            {
                if (frameIndex < frames.Length && frameIndex >= 0)
                {
                    mUnitySprite.sprite = frames[frameIndex];
                }
                else
                {
                    // Reached when defaultIndex or a set frameIndex lies outside frames; the
                    // previous sprite stays shown.
                    LogHelper.LogWarning("SpriteAnimation::UpdateSprite GameObject : ", gameObject.name, " frames out of range , animationName = ", animationName);
                }
            }
           
        }

        /// <summary>
        /// These listener methods forward to m_dispatcher, which Destroy releases.
        /// </summary>
        public void AddEventListener(int type, OnBubbleEventHandler function)
        {
            m_dispatcher.AddEventListener(type, function);
        }

        public bool DispatchEvent(BubbleEventBase eve)
        {
            return m_dispatcher.DispatchEvent(eve);
        }

        public bool HasEventListener(int type)
        {
            return m_dispatcher.HasEventListener(type);
        }

        public void RemoveEventListener(int type, OnBubbleEventHandler function)
        {
            m_dispatcher.RemoveEventListener(type, function);
        }

        public void RemoveEventListeners()
        {
            m_dispatcher.RemoveEventListeners();
        }
    }
}
