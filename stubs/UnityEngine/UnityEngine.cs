// A plain stand-in for the Unity engine, which is not here: written from what the game's scripts call,
// only those members, each doing its work without a renderer, a window or a keyboard.
using System;
using System.Collections.Generic;
using StbImageSharp;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public struct Quaternion {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public class Mathf {
        public const float PI = (float)Math.PI;
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Log(float f) { return (float)Math.Log(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }

        // Gradient noise: a pseudo-random unit gradient at each integer point, blended smoothly in between; 0.5 on the grid
        public static float PerlinNoise(float x, float y) {
            int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
            float fx = x - xi, fy = y - yi, u = fade(fx), v = fade(fy);
            float bottom = lerp(gradient(xi, yi, fx, fy), gradient(xi + 1, yi, fx - 1, fy), u);
            float top = lerp(gradient(xi, yi + 1, fx, fy - 1), gradient(xi + 1, yi + 1, fx - 1, fy - 1), u);
            return lerp(bottom, top, v) * 0.5f + 0.5f;
        }

        static float fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
        static float lerp(float a, float b, float t) { return a + (b - a) * t; }

        static float gradient(int xi, int yi, float dx, float dy) {
            uint hash = ((uint)xi * 73856093u ^ (uint)yi * 19349663u) * 2654435761u;
            double angle = (hash >> 8) * (2 * Math.PI / (1 << 24));
            return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
        }
    }

    public class Object {
        // A copy of the GameObject with a copy of each of its components, placed at position
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject copy = new GameObject();
            copy.transform.position = position;
            foreach (Component component in original.components) {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class Transform {
        public Vector3 position;
    }

    public class GameObject : Object {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public T GetComponent<T>() where T : Component {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public enum TextureFormat { RGBA32 = 4 }

    public class Texture2D : Object {
        public int width, height;
        public TextureFormat format;
        bool mipChain;
        internal Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) {
            this.width = width;
            this.height = height;
            format = textureFormat;
            this.mipChain = mipChain;
            pixels = new Color[width * height];
        }

        public int mipmapCount { get { return mipChain ? (int)Math.Log2(Math.Max(width, height)) + 1 : 1; } }

        // Decodes a PNG (or JPG) into the texture; pixels go bottom row first, as in Unity
        public bool LoadImage(byte[] data) {
            ImageResult image;
            try {
                image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
            } catch (Exception) {
                return false;
            }
            width = image.Width;
            height = image.Height;
            pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++) {
                int p = 4 * ((height - 1 - i / width) * width + i % width);
                pixels[i] = new Color(image.Data[p] / 255f, image.Data[p + 1] / 255f, image.Data[p + 2] / 255f) { a = image.Data[p + 3] / 255f };
            }
            return true;
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public void Apply() { } // no GPU to upload to: the pixels set are already the texture's
    }

    public class Sprite : Object {
        public Texture2D texture;
        /// <summary>
        /// The rect, pivot and pixelsPerUnit are ignored here, unlike Unity, which cuts the sprite
        /// from that rectangle of the texture and sizes it in world units by them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
            return new Sprite { texture = texture };
        }
    }

    // The keyboard's stand-in: the engine's part sets the axes that the keys held would give
    public class Input {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>
        /// An axis never set gives 0 here, unlike Unity, which throws for an axis name that is not
        /// set up. The value also comes back exactly as set, without the smoothing Unity applies to
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
    }
}
