/*
 * Read-only record for one effect: an ID, a type, a name, a load path, three Vector3 values for
 * position, rotation and scale, a sound ID and a sound time.
 */
namespace Civilization.Lanuch.Serializer
{
    using System;
    using UnityEngine;

    [Serializable]
    public class EffectInfo
    {
        [SerializeField]
        private int mID;
        [SerializeField]
        private int mEffectType;
        [SerializeField]
        private string mEffectName;
        /// <summary>
        /// A path string returned as stored; nothing in this class loads from it.
        /// </summary>
        [SerializeField]
        private string mLoadPath;
        [SerializeField]
        private Vector3 mPosition;
        /// <summary>
        /// Stored as a Vector3, not a Quaternion, and this class does not fix what its three
        /// components mean.
        /// </summary>
        [SerializeField]
        private Vector3 mRotation;
        /// <summary>
        /// The sound ID is a string and mSoundTime is a float, both independent of the visual
        /// fields.
        /// </summary>
        [SerializeField]
        private string mSoundId;
        [SerializeField]
        private float mSoundTime;
        /// <summary>
        /// Position, Rotation and Scale return copies because Vector3 is a struct.
        /// </summary>
        [SerializeField]
        private Vector3 mScale;

        public int ID
        {
            get
            {
                return this.mID;
            }
        }

        public int EffectType
        {
            get
            {
                return this.mEffectType;
            }
        }

        public string EffectName
        {
            get
            {
                return this.mEffectName;
            }
        }

        public string LoadPath
        {
            get
            {
                return this.mLoadPath;
            }
        }

        public Vector3 Position
        {
            get
            {
                return this.mPosition;
            }
        }

        public Vector3 Rotation
        {
            get
            {
                return this.mRotation;
            }
        }

        public string SoundId
        {
            get
            {
                return this.mSoundId;
            }
        }

        public float SoundTime
        {
            get
            {
                return this.mSoundTime;
            }
        }

        public Vector3 Scale
        {
            get
            {
                return this.mScale;
            }
        }
    }
}
