/*
 * Plays a multi-direction sprite character by choosing an animation from its name and the facing
 * the character has. The base class's UpdateAnimation receives the chosen frames and sound, and
 * playback restarts only when the name actually changes. Facing comes from the current and target
 * positions as one of two or four directions, and it can change at most once per DireRate seconds.
 * Mirrored characters turn left or right by rotating the transform. Two materials are created on
 * first use and shared by all instances, and they switch the sprite between normal and grey. Init
 * must run before any Play call.
 */
using Civilization.Launch.Define;
using Civilization.Launch.Helpers;
using Civilization.Launch.Tools;
using Civilization.Launch.Utils.Character.Data;
using UnityEngine;

namespace Civilization.Launch.Utils.Character
{
	public class ActorController : CharacterController
	{
		private static Material mNormalMat;

		private static Material mGreyMat;

		/// <summary>
		/// Holds the constructor's data cast to MultidireData. It is null for other CharacterData
		/// types, and then the Play methods only record the name and facing.
		/// </summary>
		protected MultidireData multidireCharacter;

		public GameDefine.Direction direction = GameDefine.Direction.Right;

		public const string CHARACTER_STAND = "Stand";

		public const string CHARACTER_RUN = "Run";

		public const string CHARACTER_ATTACK = "Attack";

		public const string CHARACTER_DEATH = "Death";

		public const string CHARACTER_REMOTE_ATTACK = "RemoteAttack";

		public const string CHARACTER_MOVE_ATTACK = "MoveAttack";

		public const string CHARACTER_CHEER = "Cheer";

		private static Material NormalMat
		{
			get
			{
				if (mNormalMat == null)
				{
					mNormalMat = new Material(DelegateProxy.Instance.LoadShader("Sprites/Default"));
				}
				return mNormalMat;
			}
		}

		private static Material GreyMaterial
		{
			get
			{
				if (mGreyMat == null)
				{
					mGreyMat = new Material(DelegateProxy.Instance.LoadShader("Sprites/Grey"));
					// The grey setting is applied once, when the material is created, and every
					// greyed actor shares it.
					mGreyMat.SetGray(value: true);
				}
				return mGreyMat;
			}
		}

		public ActorController(CharacterData data)
			: base(data)
		{
			multidireCharacter = (data as MultidireData);
			
		}

		public override void Init()
		{
			base.Init();
		}

		public override void AutoPlay()
		{

			// Starts "Stand" only for multi-direction data that has autoPlay set.
			if (multidireCharacter != null && multidireCharacter.autoPlay)
			{
				Play("Stand");
			}
		}

		public void Play(Vector3 cPos, Vector3 tPos, string animationName)
		{
			// When the name is unchanged the frames are not reloaded, so a running loop keeps its
			// frame. Facing is still updated below.
			if (AnimationName != animationName)
			{
				AnimationName = animationName;
				if (multidireCharacter != null)
				{
					// UpdateAnimation returns false when the animation is missing, has no frames,
					// or Init has not run. AnimationName is already set by then, so a repeated
					// call with the same name skips this block.
					if (UpdateAnimation(multidireCharacter.GetAnimation(animationName, direction), multidireCharacter.GetSound(animationName)))
					{
						Play();
					}
					else
					{
						LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);
					}
				}
			}
			// Facing is updated after the switch so that Play(Direction) loads the new facing's
			// frames under the new name.
			Play(cPos, tPos);
		}

		public override void Play(string animationName)
		{
			if (animationName != AnimationName)
			{
				AnimationName = animationName;
				if (multidireCharacter != null)
				{
					if (UpdateAnimation(multidireCharacter.GetAnimation(animationName, direction), multidireCharacter.GetSound(animationName)))
					{
						Play();
					}
					else
					{
						LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);
					}
				}
			}
		}

		public override void Play(Vector3 cPos, Vector3 tPos)
		{
			// Only the values 2 and 4 are handled. Any other value logs a warning and leaves the
			// facing as it was.
			if (characterData.supportDirection == 2)
			{
				GameDefine.Direction direction = MathTools.Get2Direction(cPos, GetDirection(tPos));
				Play(direction);
			}
			else if (characterData.supportDirection == 4)
			{
				GameDefine.Direction dire = MathTools.Get4Direction(cPos, GetDirection(tPos));
				Play(dire);
			}
			else
			{
				LogHelper.LogWarning("Character SetDirection failed , MaxDirection = ", characterData.supportDirection);
			}
		}

		/// <summary>
		/// The dire argument only chooses the frames here. The stored direction field is not
		/// changed, so a later facing change reloads frames from the field.
		/// </summary>
		public void Play(GameDefine.Direction dire, string animationName)
		{
			if (animationName != AnimationName)
			{
				AnimationName = animationName;
				if (multidireCharacter != null)
				{
					if (UpdateAnimation(multidireCharacter.GetAnimation(animationName, dire), multidireCharacter.GetSound(animationName)))
					{
						Play();
					}
					else
					{
						LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", dire, " animationName = ", AnimationName);
					}
				}
			}
		}

		public void SetGrey(bool grey)
		{
			// Unity's bool conversion is false both for a null renderer and for a destroyed one.
			if ((bool)sprite)
			{
				if (grey)
				{
					sprite.material = GreyMaterial;
				}
				else
				{
					sprite.material = NormalMat;
				}
			}
		}

		public void Play(GameDefine.Direction dire)
		{
			// A change is accepted only when it differs from the current facing and at least
			// DireRate seconds of real time have passed. For example, with DireRate 0.2 and the
			// last change at 10.0, a call at 10.1 is ignored and a call at 10.2 goes through.
			if (!(Time.realtimeSinceStartup - DireChangeLastTime < characterData.DireRate) && direction != dire)
			{
				// Left and Right are handled by rotation. Other directions leave the rotation
				// unchanged.
				if (characterData.Mirror)
				{
					if (dire == GameDefine.Direction.Left)
					{
						characterData.transform.rotation = GameDefine.QUATERNION_180;
					}
					else if (dire == GameDefine.Direction.Right)
					{
						characterData.transform.rotation = GameDefine.QUATERNION_0;
					}
				}
				DireChangeLastTime = Time.realtimeSinceStartup;
				direction = dire;
				// The frames for the new facing are loaded without calling Play(), so
				// ResetToBeginning is not called.
				if (multidireCharacter != null && !UpdateAnimation(multidireCharacter.GetAnimation(AnimationName, direction), multidireCharacter.GetSound(AnimationName)))
				{
					LogHelper.LogWarning("UpdateAnimation failed. ", multidireCharacter.name, " direction = ", direction, " animationName = ", AnimationName);
				}
			}
		}

		/// <summary>
		/// This hides the base SetSpeed instead of overriding it. Which of the two runs depends on
		/// the static type of the reference. This one changes SpriteAnimation.speed at once, and
		/// the base one only scales the framerate at the next UpdateAnimation.
		/// </summary>
		public void SetSpeed(float speed)
		{
			if (spriteAnimation != null)
			{
				spriteAnimation.speed = speed;
			}
		}
	}
}
