//Stand-in for the Unity engine's components and values: physics, light, audio with no sound device, and UI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color red => new Color(1, 0, 0);
    }

    public enum KeyCode { Space, PageUp, Tab, P, Equals, Plus, Minus, RightBracket, LeftBracket, H }

    [Flags]
    public enum RigidbodyConstraints { FreezePositionY = 4 }

    public enum ForceMode { Impulse }

    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class Collider : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;

        //An impulse away from the point, falling off to nothing at the radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 p = transform.position;
            float dx = p.x - explosionPosition.x, dy = p.y - explosionPosition.y, dz = p.z - explosionPosition.z;
            float d = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (d == 0 || d > explosionRadius)
                return;
            // Unlike Unity, upwardsModifier, mode and the body's mass are ignored here, and the
            // velocity is changed directly.
            float k = explosionForce * (1 - d / explosionRadius) / d;
            velocity = new Vector3(velocity.x + dx * k, velocity.y + dy * k, velocity.z + dz * k);
        }
    }

    public class Light : Behaviour
    {
        public Color color;
        public float intensity;
        public float range;
    }

    public class Canvas : Behaviour
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// Only this stub has this list: every Play and PlayOneShot is recorded here with its clip
        /// and volume, since nothing sounds.
        /// </summary>
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public void Play()
        {
            played.Add((clip, volume));
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            played.Add((clip, volume * volumeScale));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
    }
}
