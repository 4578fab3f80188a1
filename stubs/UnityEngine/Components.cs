// Stand-in for the Unity engine: the components whose state the game's scripts set and the host shows.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
    }

    public class AudioSource : Component
    {
        public bool mute, played;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public void Play() => played = true;
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public Dictionary<string, float> parameters = new Dictionary<string, float>();
        // The animation event that the clip started by a trigger ends with, set by the host.
        public Dictionary<string, string> events = new Dictionary<string, string>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out float v) ? v : 0f;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value ? 1f : 0f;

        public void SetTrigger(string name)
        {
            parameters[name] = 1f;
            if (events.TryGetValue(name, out string method)) gameObject.Send(method);
        }

        internal override Component Copy()
        {
            Animator a = (Animator)base.Copy();
            a.parameters = new Dictionary<string, float>(parameters);
            return a;
        }
    }

    // A circle in the z 0 plane; no rigid body and no pushing.
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
    public class AudioMixerGroup : Object { }
}
