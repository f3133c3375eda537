/*
 * Shared static utilities: Perlin sampling with a global scale and offset, loading PNG files into
 * textures and sprites, and tinting a default hexagon texture per colour through a cache. Random
 * numbers come from a generator seeded with 0, so each run repeats the same sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Helper {

    // Perlin noise stuff

    public static Vector2 perlinOffset = new Vector2(0, 0);
    public static Vector2 perlinCoeff = new Vector2(1, 1);

    public static float getPerlinValue(Vector2 point, Vector2 localOffset) {
        return getPerlinValue(point.x, point.y, localOffset);
    }

    public static float getPerlinValue(float x, float y, Vector2 localOffset) {
        // With perlinCoeff (2,2) and local offset (100,0), point (0.5,0.5) samples noise at
        // (101,1), so each offset gives a different value for the same point.
        float xCoord = x * perlinCoeff.x + perlinOffset.x + localOffset.x;
        float yCoord = y * perlinCoeff.y + perlinOffset.y + localOffset.y;
        return Mathf.PerlinNoise(xCoord, yCoord);
    }

    // Misc

    public static Texture2D loadTexture(string file) {
        if (File.Exists(file)) {
            // The 2x2 size is only a starting size, because LoadImage resizes the texture to the
            // image. A missing file or a failed decode returns null.
            Texture2D tex = new Texture2D(2, 2);
            if (tex.LoadImage(File.ReadAllBytes(file))) {
                return tex;
            }
        }
        return null;
    }

    public static Sprite loadSprite(string file) {
        Texture2D tex = loadTexture(file);
        if (tex == null)
            return null;
        // Pivot at the bottom-left corner, 1000 pixels per world unit.
        return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0), 1000);
    }

    public static Sprite spriteFromTexture(Texture2D tex) {
        return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0), 1000);
    }

    static System.Random rand = new System.Random(0);

    /// <summary>
    /// Loaded once; if it is missing, getHexaSprite returns null for every colour.
    /// </summary>
    static Texture2D defaultTexture = loadTexture("Assets/Biomes/default.png");

    private static Dictionary<Color, Sprite> colorSpriteCache = new Dictionary<Color, Sprite>();

    public static Sprite getHexaSprite(Color color) {
        // Check cache
        if (colorSpriteCache.ContainsKey(color))
            return colorSpriteCache[color];

        // Copy default texture
        if (defaultTexture == null)
            return null;
        Texture2D tex = new Texture2D(
            defaultTexture.width,
            defaultTexture.height,
            defaultTexture.format,
            defaultTexture.mipmapCount > 1);
        tex.SetPixels(defaultTexture.GetPixels());

        // Color it white parts of it
        Color[] colors = tex.GetPixels();
        // Pixels whose red channel exceeds 0.9 take the given colour, so the white areas of the
        // template are tinted.
        for (int i = 0; i < colors.Length; i++)
            if (colors[i].r > 0.9f)
                colors[i] = color;
        tex.SetPixels(colors);
        tex.Apply();

        Sprite sprite = spriteFromTexture(tex);
        // Keyed by the exact Color value, so repeated colours reuse one sprite.
        colorSpriteCache[color] = sprite;
        return sprite;
    }

    public static float getRandom() {
        return (float)rand.NextDouble();
    }

    public static float getNormalRandom() {
        float u1 = 1.0f - (float)rand.NextDouble(); //uniform(0,1] random doubles
        float u2 = 1.0f - (float)rand.NextDouble();
        // Box–Muller transform; u1 lies in (0,1], so Log never receives zero.
        return Mathf.Sqrt(-2.0f * Mathf.Log(u1)) * Mathf.Sin(2.0f * Mathf.PI * u2); // random normal(0,1)
    }
}
