// Stand-in for Unity's Animator, Animation, AudioSource, renderers, Material and Camera: they keep the state that
// the scripts set so that it can be read back; nothing is drawn or heard. Only the members that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // No controller runs: parameters are kept, and a trigger stays set until the next frame begins.
    public class Animator : Behaviour
    {
        [NonSerialized] internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        [NonSerialized] internal HashSet<string> triggers = new HashSet<string>();
        public float speed = 1f;
        public bool applyRootMotion;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; triggers.Add(name); }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }

        internal void ConsumeTriggers()
        {
            foreach (var t in triggers) parameters[t] = false;
            triggers.Clear();
        }
    }

    public class Animation : Behaviour { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Renderer
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var go = EngineHost.Scene().Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled);
                return go?.GetComponent<Camera>();
            }
        }
    }

    public class HingeJoint2D : Component { }
}
