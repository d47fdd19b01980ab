// Stand-in for Unity's Camera, renderers, materials, textures, audio and Animator. Nothing is drawn or played:
// a sound played and an animator trigger set are printed.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic, size 5, aspect from Screen.
    /// </summary>
    public class Camera : Behaviour
    {
        readonly float orthographicSize = 5f;

        /// <summary>
        /// The camera on the first active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return Engine.Live().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x * 2f - 1f) * halfWidth, center.y + (position.y * 2f - 1f) * orthographicSize, center.z + position.z);
        }
    }

    public class Renderer : Component
    {
        Material shown;

        public bool enabled { get; set; } = true;

        /// <summary>
        /// Never null: a fresh Material until one is set.
        /// </summary>
        public Material material
        {
            get { return shown ?? (shown = new Material { name = "Default" }); }
            set { shown = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        internal Material()
        {
        }

        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("sound: " + (clip == null ? "(no clip)" : clip.name));
        }
    }

    public enum FFTWindow
    {
        Rectangular
    }

    public static class AudioListener
    {
        /// <summary>
        /// Nothing plays, so the samples are zeros.
        /// </summary>
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            Array.Clear(samples, 0, samples.Length);
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine("animator " + gameObject.name + ": " + name);
        }
    }
}
