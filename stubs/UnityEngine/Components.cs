/*
 * Stand-in for the engine's Animator, AudioSource, AudioClip, SpriteRenderer and TextMesh: they
 * keep what the scripts set; nothing is drawn or heard. The host ties Animator parameters to
 * animation events, which are method names sent to the scripts of the animator's object.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        HashSet<string> triggers = new HashSet<string>();
        Dictionary<string, List<(string, float)>> ties = new Dictionary<string, List<(string, float)>>();

        // Host side: the clip last played, or null once stopped.
        public string playing { get; private set; }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was) Engine.Schedule(this, name);
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Engine.Schedule(this, name);
        }

        public void Play(string stateName) => playing = stateName;
        public void StopPlayback() => playing = null;

        // Host side: reading what was set, and tying a parameter to an animation event.
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public bool WasTriggered(string name) => triggers.Contains(name);

        public void AddEvent(string parameter, float delay, string method)
        {
            if (!ties.TryGetValue(parameter, out var list)) ties[parameter] = list = new List<(string, float)>();
            list.Add((method, delay));
        }

        internal IEnumerable<(string, float)> Events(string parameter) =>
            ties.TryGetValue(parameter, out var list) ? list : new List<(string, float)>();

        // A copy keeps the tied events and starts with no parameters set.
        internal void Fresh()
        {
            bools = new Dictionary<string, bool>();
            triggers = new HashSet<string>();
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume { get => level; set => level = Mathf.Clamp01(value); }
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public bool flipX;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
