// Stand-in for the Unity engine's components (physics, cameras, sound, sprites, text), with only
// the members the game's scripts use. Not the engine: there is no physics solver, renderer or sound
// device; colliders are boxes that rays can meet, and contacts are delivered by the host.
using System;

namespace UnityEngine
{
    /// <summary>An axis-aligned box at its transform's position, sized by its localScale.</summary>
    public class Collider : Component
    {
        /// <summary>How far along the ray it meets the box; false when it misses or starts inside.</summary>
        internal bool Meets(Ray ray, out float distance)
        {
            Vector3 o = ray.origin, d = ray.direction, c = transform.position, size = transform.localScale;
            float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, centre = { c.x, c.y, c.z };
            float[] half = { Math.Abs(size.x) / 2f, Math.Abs(size.y) / 2f, Math.Abs(size.z) / 2f };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (Math.Abs(origin[i] - centre[i]) > half[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (centre[i] - half[i] - origin[i]) / dir[i], t2 = (centre[i] + half[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near >= 0f && near <= far;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>A contact with another collider, made by the host and sent with SendMessage.</summary>
    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Rigidbody rigidbody => collider.GetComponent<Rigidbody>();
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(new Ray(origin, direction), out hit);

        /// <summary>The nearest collider of an active object that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = new RaycastHit { distance = float.PositiveInfinity };
            float length = ray.direction.magnitude;
            ray.direction = ray.direction * (1f / length);
            foreach (var o in Engine.objects)
            {
                var collider = o.GetComponent<Collider>();
                if (collider != null && o.activeInHierarchy && collider.Meets(ray, out float d) && d <= maxDistance && d < hit.distance)
                    hit = new RaycastHit { collider = collider, distance = d, point = ray.origin + ray.direction * d };
            }
            return hit.collider != null;
        }
    }

    /// <summary>
    /// One plain orthographic view around the camera's position, looking along +z, at 100 screen
    /// pixels a world unit, with the screen's middle on the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;

        public Ray ScreenPointToRay(Vector3 point)
        {
            var at = transform.position;
            return new Ray(new Vector3(at.x + (point.x - Screen.width / 2f) / PixelsPerUnit, at.y + (point.y - Screen.height / 2f) / PixelsPerUnit, at.z), new Vector3(0f, 0f, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var at = transform.position;
            return new Vector3((point.x - at.x) * PixelsPerUnit + Screen.width / 2f, (point.y - at.y) * PixelsPerUnit + Screen.height / 2f, point.z - at.z);
        }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps whether it plays; there is no sound device.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;

        /// <summary>A clip played once beside the source's own; nothing is heard.</summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Sprite : Object
    {
        public Rect rect, textureRect;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Texture2D : Object { }

    public class TextMesh : Component
    {
        public string text;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
