// A plain stand-in for the Unity engine, the host that loads the mod; it is not the engine. It holds only the
// members that the mod calls, plus what the engine does for them: it keeps the objects that exist, runs frames,
// and encodes a texture's pixels as a real PNG through System.Drawing.
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> objects = new List<Object>();
        public string name;

        public Object()
        {
            objects.Add(this);
        }
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return Object.objects.OfType<T>().ToArray();
        }
    }
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }
    public class GameObject : Object
    {
        public GameObject(string name)
        {
            this.name = name;
        }
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            return new T();
        }
    }
    public class MonoBehaviour : Object
    {
        private bool started;

        /// <summary>
        /// Runs frames as the engine does: each behaviour's Start once before its first Update, then Update every
        /// frame, called by name; a behaviour added during a frame starts on the next one.
        /// </summary>
        public static void RunFrames(int count)
        {
            for (int frame = 0; frame < count; frame++)
            {
                foreach (MonoBehaviour behaviour in Resources.FindObjectsOfTypeAll<MonoBehaviour>())
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                    behaviour.Call("Update");
                }
            }
        }
        private void Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(this, null);
            }
        }
    }
    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            return new Font(fontname);
        }
        public void RequestCharactersInTexture(string characters)
        {
        }
    }
    public class GUIStyle
    {
    }
    public class TextAsset : Object
    {
        public byte[] bytes;
    }
    public class Renderer : Object
    {
    }
    public class Material : Object
    {
        public Texture mainTexture;
    }
    public class Texture : Object
    {
        public int width;
        public int height;
    }
    public enum TextureFormat
    {
        ARGB32
    }
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int row = 0; row < blockHeight; row++)
            {
                for (int col = 0; col < blockWidth; col++)
                {
                    pixels[(y + row) * width + x + col] = colors[row * blockWidth + col];
                }
            }
        }
        public void Apply()
        {
        }
        /// <summary>
        /// The pixels as PNG; row 0 is the bottom row, so it comes last in the image.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                for (int i = 0; i < pixels.Length; i++)
                {
                    Color c = pixels[i];
                    bitmap.SetPixel(i % width, height - 1 - i / width, System.Drawing.Color.FromArgb(
                        Byte(c.a), Byte(c.r), Byte(c.g), Byte(c.b)));
                }
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
        private static int Byte(float channel)
        {
            return (int)(channel * 255f + 0.5f);
        }
    }
}
