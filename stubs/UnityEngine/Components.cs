// Stand-in for the Unity engine (not Unity's code): the built-in components the scripts use.
// Nothing is drawn, played or simulated; each keeps what the scripts set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    /// <summary>A sphere of radius around the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 1;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider the ray enters.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (GameObject go in Host.Active())
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null) continue;
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d), square = Vector3.Dot(toCentre, toCentre);
                float inside = c.radius * c.radius - (square - along * along);
                // Behind the origin, missed, or around the origin: no hit.
                if (along <= 0 || inside < 0 || square < c.radius * c.radius) continue;
                float distance = along - (float)System.Math.Sqrt(inside);
                if (distance < best)
                {
                    best = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Keeps its velocity and the forces and torques added; no simulation.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 addedForce, addedTorque;

        public void AddForce(Vector3 force) { addedForce += force; }
        public void AddTorque(Vector3 torque) { addedTorque += torque; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>Remembers the clip last played; every clip is length seconds long.</summary>
    public class Animation : Behaviour
    {
        public string playing;
        public float length = 1;

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void CrossFade(string animation) { playing = animation; }

        public AnimationState this[string name] { get { return new AnimationState { length = length }; } }
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class GUITexture : Behaviour
    {
        public Color color;
    }

    public class ParticleEmitter : Component { }
}
