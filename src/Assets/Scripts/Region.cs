/*
 * Component on each hexagon that holds its normalised climate values and an optional culture.
 * assignBiome picks its biome from those values, and updateSprite redraws the hexagon for the
 * chosen map mode.
 */
using UnityEngine;

public class Region : MonoBehaviour {

    // Attributes

    public Biome biome;
    public float altitude = 0;
    public float temperature = 0;
    public float humidity = 0;
    public Culture culture = null;

    // Constants

    public static float width = 0.8f;
    public static float compressedWidth = 0.6f;
    public static float height = 0.695f;
    
    public void assignBiome() {
        // Check ice
        if (temperature < 0.3f) {
            biome = Controller.ice;

        // Check sea
        } else if (altitude < 0.5f) {
            biome = Controller.sea;

        // Check the closest biome itself
        } else {
            float minDistance = float.MaxValue;
            for (int i = 0; i < Controller.biomes.Count; i++) {
                float distance = Controller.biomes[i].distance(altitude, temperature, humidity);
                if (distance < minDistance) {
                    biome = Controller.biomes[i];
                    minDistance = distance;
                }
            }
        }
    }

    public void updateSprite(Controller.MapMode mapMode) {
        switch (mapMode) {
            case Controller.MapMode.Terrain:
                // Needs assignBiome to have run first. A biome whose image failed to load leaves
                // the hexagon without a sprite.
                gameObject.GetComponent<SpriteRenderer>().sprite = biome.sprite;
                break;
            case Controller.MapMode.Culture:
                // A region without a culture is drawn as the hexagon tinted black.
                if (culture == null)
                    gameObject.GetComponent<SpriteRenderer>().sprite = Helper.getHexaSprite(new Color(0, 0, 0));
                else
                    gameObject.GetComponent<SpriteRenderer>().sprite = Helper.getHexaSprite(culture.color);
                break;
        }
    }
}
