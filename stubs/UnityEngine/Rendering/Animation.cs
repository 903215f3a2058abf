// Stand-in for Unity's engine: animation and audio - Animator, its controller and clips, AnimationCurve,
// AudioSource and AudioClip. Nothing moves and nothing sounds: an Animator keeps the state it was told to play
// and its parameters, an AudioSource its clip and settings and plays for the clip's length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;
        internal AnimatorStateInfo(string name) { m_Name = name; }
        // The state's name, or the layer-qualified "Layer.State" form.
        public bool IsName(string name)
        {
            return m_Name != null && (name == m_Name || name.EndsWith("." + m_Name, StringComparison.Ordinal));
        }
    }

    public struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip) { this.clip = clip; }
        public AnimationClip clip { get; private set; }
    }

    // Each state plays the controller's clip of the same name.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        string m_State;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void Play(string stateName) { m_State = stateName; }
        public void Play(string stateName, int layer) { m_State = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { m_State = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { m_State = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer) { m_State = stateName; }

        public void SetTrigger(string name) { m_Parameters[name] = true; }
        public void SetBool(string name, bool value) { m_Parameters[name] = value; }
        public void SetInteger(string name, int value) { m_Parameters[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            var list = new List<AnimatorClipInfo>();
            if (runtimeAnimatorController != null && m_State != null)
                foreach (var clip in runtimeAnimatorController.animationClips)
                    if (clip != null && clip.name == m_State) list.Add(new AnimatorClipInfo(clip));
            return list.ToArray();
        }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }

        // Hermite interpolation between the keys around the time, clamped to the first and last key.
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            int last = keys.Length - 1;
            if (time >= keys[last].time) return keys[last].value;
            int i = 0;
            while (time > keys[i + 1].time) i++;
            Keyframe a = keys[i], b = keys[i + 1];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
                 + (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing, m_Paused;
        float m_Started, m_PausedAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1f;
        public float volume { get; set; } = 1f;

        // Playing from Play until Stop, or until the clip has run its length when it does not loop.
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || clip == null) return false;
                if (loop || pitch == 0f) return true;
                return Time.time - m_Started < clip.length / Math.Abs(pitch);
            }
        }

        public void Play() { m_Playing = true; m_Paused = false; m_Started = Time.time; }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (m_Paused) return; m_Paused = true; m_PausedAt = Time.time; }
        public void UnPause() { if (!m_Paused) return; m_Paused = false; m_Started += Time.time - m_PausedAt; }
    }
}
