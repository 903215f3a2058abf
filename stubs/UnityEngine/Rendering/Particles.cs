// Stand-in for Unity's engine: ParticleSystem (with the old enableEmission/startColor/duration members and the
// colour-over-lifetime module) and Gradient. No particles are simulated; each keeps the settings the code makes.
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = new GradientColorKey[0];
        public GradientAlphaKey[] alphaKeys { get; set; } = new GradientAlphaKey[0];

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys ?? new GradientColorKey[0];
            this.alphaKeys = alphaKeys ?? new GradientAlphaKey[0];
        }
    }

    public class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxGradient
        {
            public MinMaxGradient(Color color) : this() { this.color = color; }
            public MinMaxGradient(Gradient gradient) : this() { this.gradient = gradient; }
            public Color color { get; set; }
            public Gradient gradient { get; set; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
            public static implicit operator MinMaxGradient(Gradient gradient) { return new MinMaxGradient(gradient); }
        }

        // A view on its particle system, as in Unity: setting its colour sets the system's.
        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem m_System;
            internal ColorOverLifetimeModule(ParticleSystem system) { m_System = system; }
            public bool enabled { get { return m_System.m_ColorOverLifetimeEnabled; } set { m_System.m_ColorOverLifetimeEnabled = value; } }
            public MinMaxGradient color { get { return m_System.m_ColorOverLifetime; } set { m_System.m_ColorOverLifetime = value; } }
        }

        internal bool m_ColorOverLifetimeEnabled;
        internal MinMaxGradient m_ColorOverLifetime = new MinMaxGradient(Color.white);

        public float duration { get; set; } = 5f;
        public Color startColor { get; set; } = Color.white;
        public bool enableEmission { get; set; } = true;
        public bool isPlaying { get; private set; }
        public ColorOverLifetimeModule colorOverLifetime { get { return new ColorOverLifetimeModule(this); } }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
    }
}
