/*
 * Asset that stores an AudioSource's playback settings so they can be kept once and applied to
 * other sources. CopyFrom reads nineteen settings from a source, and CopyTo writes the same
 * nineteen back, pairing each field with its matching AudioSource property. Either copy is skipped
 * entirely when there is no clip, so an asset without a clip never changes a source.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace Civilization.Launch.Binders
{
    /// <summary>
    /// 声音片 只包含播放的源属性
    /// </summary>
    public class SoundClip : ScriptableObject
    {
        /// <summary>
        /// 声音源
        /// </summary>
        [SerializeField]
        public AudioClip audioClip;

        /// <summary>
        /// 输出组
        /// </summary>
        [SerializeField]
        public AudioMixerGroup Output;

        /// <summary>
        /// 静音
        /// </summary>
        [SerializeField]
        public bool mute;

        /// <summary>
        /// 旁路
        /// </summary>
        [SerializeField]
        public bool bypassEffects;

        /// <summary>
        /// 旁路监听
        /// </summary>
        [SerializeField]
        public bool bypassListenerEffects;
        /// <summary>
        /// Copied to and from AudioSource.bypassReverbZones.
        /// </summary>
        [SerializeField]
        public bool bypassReverbZones;
        [SerializeField]
        public bool playOnAwake;
        [SerializeField]
        public bool loop;
        /// <summary>
        /// The Range attributes limit only what the inspector accepts; CopyFrom stores whatever
        /// value the source holds.
        /// </summary>
        [SerializeField]
        [Range(0, 256)]
        public int priority;
        [Range(0.0f, 1.0f)] [SerializeField]
        public float volume;
        [Range(-3.0f, 3.0f)] [SerializeField]
        public float pitch;
        /// <summary>
        /// Maps to AudioSource.panStereo, where -1 is full left and 1 is full right.
        /// </summary>
        [Range(-1f, 1f)] [SerializeField]
        public float StereoPan;
        [Range(0, 1.0f)] [SerializeField]
        public float spatialBlend;
        [Range(0, 1.1f)] [SerializeField]
        public float reverbZoneMix;
        [Range(0, 5.0f)] [SerializeField]
        public float dopplerLevel;
        [Range(0, 360)] [SerializeField]
        public float spread;
        /// <summary>
        /// Maps to AudioSource.rolloffMode.
        /// </summary>
        [SerializeField]
        public AudioRolloffMode VolumeRolloff;
        /// <summary>
        /// 范围半径小
        /// </summary>
        [SerializeField]
        public float minDistance;
        /// <summary>
        /// 范围半径大
        /// </summary>
        [SerializeField]
        public float maxDistance;

        /// <summary>
        /// Copys from.
        /// </summary>
        /// <param name="audioSource">Audio source.</param>
        public void CopyFrom(AudioSource audioSource)
        {
            // When the source has no clip, every field of this asset stays unchanged, including
            // the settings that have nothing to do with the clip.
            if (audioSource == null || audioSource.clip == null)
                return;
            this.audioClip = audioSource.clip;
            this.Output = audioSource.outputAudioMixerGroup;
            this.loop = audioSource.loop;
            this.playOnAwake = audioSource.playOnAwake;
            this.StereoPan = audioSource.panStereo;
            this.spatialBlend = audioSource.spatialBlend;
            this.bypassEffects = audioSource.bypassEffects;
            this.bypassListenerEffects = audioSource.bypassListenerEffects;
            this.bypassReverbZones = audioSource.bypassReverbZones;
            this.dopplerLevel = audioSource.dopplerLevel;
            this.spread = audioSource.spread;
            this.priority = audioSource.priority;
            this.mute = audioSource.mute;
            this.minDistance = audioSource.minDistance;
            this.maxDistance = audioSource.maxDistance;
            this.VolumeRolloff = audioSource.rolloffMode;
            this.reverbZoneMix = audioSource.reverbZoneMix;
            this.pitch = audioSource.pitch;
            this.volume = audioSource.volume;
        }
        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="audioSource">Audio source.</param>
        public void CopyTo(AudioSource audioSource)
        {
            if (audioSource == null)
                return;
            // This check comes before any assignment, so the target keeps all of its own settings,
            // not just its clip.
            if (this.audioClip == null)
                return;
            audioSource.clip = this.audioClip;
            audioSource.outputAudioMixerGroup = this.Output;
            audioSource.loop = this.loop;
            audioSource.playOnAwake = this.playOnAwake;
            audioSource.panStereo = this.StereoPan;
            audioSource.spatialBlend = this.spatialBlend;
            audioSource.bypassEffects = this.bypassEffects;
            audioSource.bypassListenerEffects = this.bypassListenerEffects;
            audioSource.bypassReverbZones = this.bypassReverbZones;
            audioSource.dopplerLevel = this.dopplerLevel;
            audioSource.spread = this.spread;
            audioSource.priority = this.priority;
            audioSource.mute = this.mute;
            audioSource.minDistance = this.minDistance;
            audioSource.maxDistance = this.maxDistance;
            audioSource.rolloffMode = this.VolumeRolloff;
            audioSource.reverbZoneMix = this.reverbZoneMix;
            audioSource.pitch = this.pitch;
            audioSource.volume = this.volume;
        }
    }
}
