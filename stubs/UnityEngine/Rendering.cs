// Stand-in for the Unity engine's rendering, audio, physics and UI types: they hold their values and draw, play or simulate nothing.
using System;

namespace UnityEngine
{
    public class Texture : Object { }
    /// <summary>
    /// Always returns a new Shader carrying the name. Unity gives null when no shader of that name
    /// exists.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object { }
    public class Font : Object { public void RequestCharactersInTexture(string characters) { } }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public void SetPositions(Vector3[] p) { positions = (Vector3[])p.Clone(); }
    }
    public class MeshFilter : Component { }
    public class ParticleSystem : Component
    {
        bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        bool isPlaying;
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }
    public class AudioListener : Behaviour { public static float volume { get; set; } = 1f; }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class BoxCollider : Collider { public Vector3 size { get; set; } = Vector3.one; }
    public class Rigidbody : Component
    {
        /// <summary>
        /// Moves the transform at once in this stub; Unity applies MovePosition and MoveRotation
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;
        public void MoveRotation(Quaternion rot) => transform.rotation = rot;
    }
    public class Joint : Component { public Vector3 connectedAnchor { get; set; } }
    public struct RaycastHit { public Collider collider { get; set; } }
    public static class Physics
    {
        // No geometry is simulated: a ray hits only the collider tapped this frame (Input.Tap), else nothing.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            Collider c = Input.tappedCollider;
            bool hit = c != null && c.enabled && c.gameObject.activeInHierarchy;
            hitInfo = hit ? new RaycastHit { collider = c } : default;
            return hit;
        }
    }
    public static class Gizmos { public static void DrawIcon(Vector3 center, string name) { } }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color { get; set; } = Color.white; }
    public class MaskableGraphic : Graphic { }
    public class Image : MaskableGraphic { }
}

namespace UnityEngine
{
    // Used by the NGUI stand-in's tweens: a curve through keys, linear between them.
    public struct Keyframe { public float time, value; public Keyframe(float time, float value) { this.time = time; this.value = value; } }
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length => keys.Length;
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return t;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                {
                    var a = keys[i - 1]; var b = keys[i];
                    return b.time == a.time ? b.value : a.value + (b.value - a.value) * (t - a.time) / (b.time - a.time);
                }
            return keys[keys.Length - 1].value;
        }
    }
}

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first camera on any active object, whether enabled or not and whatever its
        /// tag. Unity picks an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        // A ray from the camera's position along its forward axis (no projection is modelled).
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }
}
