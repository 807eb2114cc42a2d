// Stand-in for Unity's rendering, animation and audio components: nothing is drawn or heard; each keeps
// the state that the scripts set (sprite, material, colour, animator state, the clip playing and for how long).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Blank placeholder art: only its name (the path it was loaded from).</summary>
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object
    {
        public float length => 1f;
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        public Material material { get => m_Material; set => m_Material = value; }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    /// <summary>Starts again from its default state each time it is enabled.</summary>
    public class Animator : MonoBehaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        /// <summary>The state last played; the stand-in's own view of what is showing.</summary>
        public string currentState { get; private set; } = "";

        public void Play(string stateName) => currentState = stateName;
        private void OnEnable() => currentState = "";
        public void SetBool(string name, bool value) => m_Bools[name] = value;
    }

    /// <summary>Plays for its clip's length, or until stopped when it loops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool m_Playing;
        float m_StartTime;

        public bool isPlaying => m_Playing && clip != null && (loop || Time.time < m_StartTime + clip.length);

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop() => m_Playing = false;
    }
}
