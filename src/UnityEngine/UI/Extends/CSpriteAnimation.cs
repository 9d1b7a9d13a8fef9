using UnityEngine;

namespace UnityEngine.UI.Extends
{
	/// <summary>
	/// Simple sprite animation. Attach to any object with a SpriteRenderer or UnityEngine.UI.Image and it will loop over the assigned frames.
	/// </summary>

	[AddComponentMenu("UI/Extends/CSprite Animation", 55)]
	public class CSpriteAnimation : MonoBehaviour
	{
		/// <summary>
		/// The sign sets the direction (negative plays backwards) and zero freezes the current
		/// frame.
		/// </summary>
		[SerializeField] public int framerate = 12;

        public int frameIndex;

        public bool loop = true;

        public Sprite[] frames;
        /// <summary>
        /// Cached, used by SpriteRenderer.
        /// </summary>
        SpriteRenderer mUnitySprite;
        /// <summary>
        /// Cached, used by UnityEngine.UI.Image.
        /// </summary>
        Image mNguiSprite;
        /// <summary>
        /// Time at which the next frame is shown.
        /// </summary>
        float mUpdate = 0f;

        /// <summary>
        /// Whether the animation is currently playing.
        /// </summary>

        public bool isPlaying { get { return enabled; } }

        /// <summary>
        /// Get or set the number of frames per second.
        /// </summary>

        public int framesPerSecond { get { return framerate; } set { framerate = value; } }

        /// <summary>
        /// Start playing the animation.
        /// </summary>

        public  void Play()
        {
            if (frames != null && frames.Length > 0)
            {
                // A finished non-looping animation sits on its last frame; it is rewound to the
                // start before playing again.
                if (!enabled && !loop)
                {
                    int nextIndex = (framerate <= 0) ? frameIndex - 1 : frameIndex + 1;
                    if (nextIndex < 0 || nextIndex >= frames.Length)
                        frameIndex = (framerate >= 0) ? 0 : frames.Length - 1;
                }

                enabled = true;
                UpdateSprite();
            }
        }

        /// <summary>
        /// Pause the animation.
        /// </summary>

        public  void Pause() { enabled = false; }

        /// <summary>
        /// Reset the animation to the beginning.
        /// </summary>

        public  void ResetToBeginning()
        {
            // Throws if frames is null.
            frameIndex = (framerate < 0) ? frames.Length - 1 : 0;
            UpdateSprite();
        }

        void Start() { Play(); }

        void Update()
        {
            // With no frames the component disables itself, so Play must be called again after
            // frames are assigned.
            if (frames == null || frames.Length == 0)
            {
                enabled = false;
                return;
            }

            if (framerate != 0) 
            {
                float time = Time.time;

                // mUpdate is the time the next frame is due. At a framerate of 12, frames advance
                // about every 0.083 seconds.
                if (mUpdate < time)
                {
                    mUpdate = time;
                    var nextIndex = (framerate <= 0) ? frameIndex- 1 : frameIndex + 1;

                    if (!loop)
                    {
                        // A non-looping animation stops on its last valid frame instead of
                        // wrapping around.
                        if (nextIndex < 0 || nextIndex >= frames.Length)
                        { enabled = false; return; }
                    }

                    frameIndex = RepeatIndex(nextIndex, frames.Length);
                    UpdateSprite();
                }
            }
        }
        /// <summary>
        /// Wrap index value around the 0-max range.
        /// </summary>

        int RepeatIndex(int val, int max)
        {
            // Wraps in both directions: with max 5, -1 becomes 4 and 5 becomes 0.
            if (max < 1) return 0;
            while (val < 0) val += max;
            while (val >= max) val -= max;
            return val;
        }

        /// <summary>
        /// Immediately update the displayed sprite.
        /// </summary>

        void UpdateSprite()
        {
            // Components are looked up only once. If neither a SpriteRenderer nor an Image is
            // found, the script disables itself.
            if (mUnitySprite == null && mNguiSprite == null)
            {
                // Try to find a sprite renderer
                mUnitySprite = GetComponent<SpriteRenderer>();
                mNguiSprite = GetComponent<Image>();

                // If this still fails, disable the script to prevent further work
                if (mUnitySprite == null && mNguiSprite == null)
                {
                    enabled = false;
                    return;
                }
            }

            var time = Time.time;
            if (framerate != 0) 
                mUpdate = time + Mathf.Abs(1f / framerate);

            if (mUnitySprite != null) 
            {
                mUnitySprite.sprite = frames[frameIndex];
            }
            else if (mNguiSprite != null)
            {
                mNguiSprite.sprite =frames[frameIndex];
                // The Image is resized to each frame's native size, so frames of different sizes
                // change the layout.
                mNguiSprite.SetNativeSize();
            }

        }

        void SetNativeSize(Sprite sprite)
        {
            if(sprite!=null)
            {
            }          
        }
    }
}
