// Stand-in for the Unity engine, not the engine: the components that hold values for the scripts; nothing is drawn or played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, object> set;
        Dictionary<string, object> values => set ??= new Dictionary<string, object>();

        public void SetBool(string name, bool value) => values[name] = value;
        public void SetInteger(string name, int value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
        public int GetInteger(string name) => values.TryGetValue(name, out var v) ? (int)v : 0;
        /// <summary>
        /// Lists the parameters set, as name=value pairs, unlike Unity, which gives the object's
        /// name and type.
        /// </summary>
        public override string ToString() => string.Join(" ", values.Select(v => v.Key + "=" + v.Value));
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public static class Gizmos
    {
        /// <summary>
        /// Draws nothing here; Unity draws a wire box in the scene view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
