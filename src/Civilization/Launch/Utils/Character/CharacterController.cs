/*
 * Base controller that ties a CharacterData component to its SpriteAnimation and SpriteRenderer.
 * It copies a CharacterAnimation's frames and settings onto the player and re-dispatches the
 * player's events as richer events of its own. Init must run after construction, because it
 * fetches both components and subscribes the handlers. Destroy removes the subscriptions.
 * Subclasses choose the animation and facing, then call UpdateAnimation followed by Play.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Civilization.Launch.Utils.Character
{
	public abstract class CharacterController : Event.EventDispatcher
	{
		protected Data.CharacterData characterData;

		protected SpriteAnimation spriteAnimation;

		protected SpriteRenderer sprite;

		protected Data.CharacterAnimation mAnimation;

		/// <summary>
		/// Multiplies the animation framerate in UpdateAnimation. A change has no effect on the
		/// current animation until the next UpdateAnimation call.
		/// </summary>
		protected float Speed = 1f;

		/// <summary>
		/// Real time of the last facing change, which subclasses use to throttle turning.
		/// </summary>
		protected float DireChangeLastTime;

		/// <summary>
		/// The last requested animation name. Reset clears it so that the next Play with the same
		/// name reloads the frames.
		/// </summary>
		public string AnimationName
		{
			get;
			protected set;
		}

		public bool isPlaying => spriteAnimation != null && spriteAnimation.isPlaying;

		public CharacterController()
		{
		}

		public CharacterController(Data.CharacterData data)
		{
			characterData = data;
			// Gives the data a link back to its controller.
			characterData.controller = this;
			
		}

		public virtual void Init()
		{
			spriteAnimation = characterData.GetComponent<SpriteAnimation>();
			sprite = characterData.GetComponent<SpriteRenderer>();
			// If the GameObject has no SpriteAnimation, this call throws. Two event ids share
			// OnAnimationHandler, which keeps each event's original type on the new event.
			spriteAnimation.AddEventListener(95001, OnAnimationHandler);
			spriteAnimation.AddEventListener(95002, OnAnimationHandler);
			spriteAnimation.AddEventListener(95003, OnAnimationKeyHandler);
			spriteAnimation.AddEventListener(95004, OnAnimationSoundHandler);
		}

		/// <summary>
		/// Returns true only when the animation is non-null, Init has run, there is at least one
		/// frame and a renderer exists. If the frames are empty, the settings are still copied but
		/// the method returns false.
		/// </summary>
		public bool UpdateAnimation(Data.CharacterAnimation animation, Data.AnimationSound sound)
		{
			if (animation != null)
			{
				if (spriteAnimation != null && characterData != null)
				{
					mAnimation = animation;
					spriteAnimation.animationName = mAnimation.Name;
					spriteAnimation.sound = sound;
					spriteAnimation.frames = animation.Sprites;
					// The result is truncated. For example, a framerate of 12 gives 18 at Speed
					// 1.5, and 3.6 at Speed 0.3 becomes 3.
					spriteAnimation.framerate = (int)((float)animation.framerate * Speed);
					spriteAnimation.loop = animation.loop;
					spriteAnimation.ignoreTimeScale = characterData.ignoreTimeScale;
					spriteAnimation.keyEvent = animation.keyEvent;
					spriteAnimation.keyIndex = animation.keyIndex;
					spriteAnimation.defaultIndex = animation.defaultFrameIndex;
					if (animation.Sprites != null && animation.Sprites.Length > 0 && sprite != null)
					{
						// The first frame is shown at once, so the previous animation's sprite is
						// not left visible until the first tick.
						sprite.sprite = animation.Sprites[0];
						return true;
					}
				}
				else
				{
					Helpers.LogHelper.LogWarning("Please confirm whether to call Init()");
				}
			}
			return false;
		}

		public override void Destroy()
		{
			base.Destroy();
			sprite = null;
			if (spriteAnimation != null)
			{
				spriteAnimation.RemoveEventListener(95001, OnAnimationHandler);
				spriteAnimation.RemoveEventListener(95002, OnAnimationHandler);
				spriteAnimation.RemoveEventListener(95003, OnAnimationKeyHandler);
				spriteAnimation.RemoveEventListener(95004, OnAnimationSoundHandler);
			}
		}

		/// <summary>
		/// Forwards the sound last assigned in UpdateAnimation, and only once an animation has been
		/// loaded.
		/// </summary>
		protected virtual void OnAnimationSoundHandler(Event.BubbleEventBase bEvent)
		{
			if (mAnimation != null)
			{
				Event.SpriteAnimationSoundEvent t = new Event.SpriteAnimationSoundEvent(bEvent.type, spriteAnimation.sound);
				DispatchEvent(t);
			}
		}

		protected virtual void OnAnimationKeyHandler(Event.BubbleEventBase bEvent)
		{
			if (mAnimation != null && characterData != null)
			{
				Event.SpriteAnimationKeyEvent t = new Event.SpriteAnimationKeyEvent(bEvent.type, mAnimation.keyIndex, mAnimation.keyValue, characterData.gameObject);
				DispatchEvent(t);
			}
		}

		private void OnAnimationHandler(Event.BubbleEventBase bEvent)
		{
			if (characterData != null)
			{
				Event.SpriteAnimationEvent t = new Event.SpriteAnimationEvent(bEvent.type, this, characterData);
				DispatchEvent(t);
			}
		}

		/// <summary>
		/// Restarts from the first frame. Start() resumes without resetting.
		/// </summary>
		protected void Play()
		{
			if (spriteAnimation != null)
			{
				spriteAnimation.ResetToBeginning();
				spriteAnimation.Play();
			}
			else
			{
				Helpers.LogHelper.LogWarning("CharacterController::Play spriteAnimation is null!");
			}
		}

		public virtual void AutoPlay()
		{
		}

		public virtual void Play(Vector3 cpos, Vector3 tpos)
		{
		}

		public virtual void Play(string animtionName)
		{
		}

		public void Start()
		{
			if (spriteAnimation != null)
			{
				spriteAnimation.Play();
			}
			else
			{
				Helpers.LogHelper.LogWarning("CharacterController::Play spriteAnimation is null!");
			}
		}

		public void Pause()
		{
			if (spriteAnimation != null)
			{
				spriteAnimation.Pause();
			}
			else
			{
				Helpers.LogHelper.LogWarning("CharacterController::Play spriteAnimation is null!");
			}
		}

		public void Stop()
		{
			if (spriteAnimation != null)
			{
				spriteAnimation.Stop();
			}
			else
			{
				Helpers.LogHelper.LogWarning("CharacterController::Play spriteAnimation is null!");
			}
		}

		public void Reset()
		{
			AnimationName = string.Empty;
		}

		public void SetColor(Color color)
		{
			if ((bool)sprite)
			{
				sprite.color = color;
			}
		}

		public void SetAlpha(float value)
		{
			if ((bool)sprite)
			{
				// Only the alpha changes and the RGB values are kept.
				Color color = sprite.color;
				color.a = value;
				sprite.color = color;
			}
		}

		public void SetSpeed(float speed)
		{
			Speed = speed;
		}

		/// <summary>
		/// Returns the target unchanged, so the facing is computed from the raw target position.
		/// </summary>
		protected Vector3 GetDirection(Vector3 tPos)
		{
			return tPos;
		}
	}
}
