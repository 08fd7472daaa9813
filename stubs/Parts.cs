// A plain stand-in for the Unity engine, not the engine: physics on boxes, sound as time, and the
// look of things as names in the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of the given size about its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        public bool enabled = true;

        Vector3 Low => transform.position - size / 2;
        Vector3 High => transform.position + size / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 low = Low, high = High, otherLow = other.Low, otherHigh = other.High;
            return Enumerable.Range(0, 3).All(i => low[i] < otherHigh[i] && otherLow[i] < high[i]);
        }

        /// <summary>How far along the ray it is entered; infinite if missed or begun strictly inside.</summary>
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            Vector3 low = Low, high = High;
            float near = 0, far = float.PositiveInfinity;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= low[i] < origin[i] && origin[i] < high[i];
                if (direction[i] == 0)
                {
                    if (origin[i] < low[i] || origin[i] > high[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (low[i] - origin[i]) / direction[i], t2 = (high[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return inside || near > far ? float.PositiveInfinity : near;
        }

        /// <summary>The top of a box below the point, or minus infinity.</summary>
        internal float TopBelow(Vector3 point)
        {
            Vector3 low = Low, high = High;
            bool over = low.x < point.x && point.x < high.x && low.z < point.z && point.z < high.z;
            return over && high.y <= point.y + 1e-4f ? high.y : float.NegativeInfinity;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled, solid box that the ray meets within distance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            direction = direction / direction.magnitude;
            float nearest = float.PositiveInfinity;
            foreach (var box in Host.Boxes().Where(b => !b.isTrigger))
            {
                float entry = box.Entry(origin, direction);
                if (entry <= distance && entry < nearest)
                {
                    nearest = entry;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    /// <summary>Moves by its velocity under gravity and rests on the solid box below; no other collisions.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force * Host.Step / mass;

        internal void Move()
        {
            velocity.y -= 9.81f * Host.Step;
            var next = transform.position + velocity * Host.Step;
            var floor = Host.Boxes().Where(b => !b.isTrigger && b.gameObject != gameObject)
                .Select(b => b.TopBelow(transform.position)).DefaultIfEmpty(float.NegativeInfinity).Max();
            if (next.y < floor)
            {
                next.y = floor;
                velocity.y = 0;
            }
            transform.position = next;
        }
    }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    /// <summary>Plays nothing: a clip counts as playing for its length.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1;
        double end = double.NegativeInfinity;

        public bool isPlaying => Host.Time < end - 1e-6;

        public void Play()
        {
            end = Host.Time + clip.length;
            Host.Emit(Host.Path(gameObject) + " plays " + clip.name);
        }

        public void Stop() => end = double.NegativeInfinity;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Animation : Component
    {
        public void Play() => Host.Emit(Host.Path(gameObject) + " animation");
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        Material shared, instance;

        /// <summary>The first read gives this renderer its own copy, named "NAME (Instance)".</summary>
        public Material material
        {
            get => instance ??= new Material(shared.name + " (Instance)") { color = shared.color };
            set
            {
                if (value != (instance ?? shared)) Host.Emit(Host.Path(gameObject) + " material " + value.name);
                shared = value;
                instance = null;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }
}
