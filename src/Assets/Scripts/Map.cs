/*
 * Builds the hexagon grid. For each column and row it instantiates the region template, samples
 * altitude, temperature and humidity from Perlin noise, and derives the biome and terrain sprite.
 * It then stores the region in the static set that UI and WorldGenerator iterate. Finally it
 * centres the camera over the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class Map {

    private static Vector2 altitudePerlinOffset = new Vector2(1, 0);
    private static Vector2 temperaturePerlinOffset = new Vector2(100, 0);
    private static Vector2 humidityPerlinOffset = new Vector2(0, 100);
    
    public static HashSet<Region> regions = new HashSet<Region>();

    public static void init(uint width, uint height) {
        Helper.perlinCoeff = new Vector2(2f, 2f);
        Vector3 sum = new Vector3();
        for (uint x = 0; x < width; x++) {
            for (uint y = 0; y < height; y++) {
                // displacement to align the region with the other ones
                float displacement = x % 2 != 0 ? Region.height / 2 : 0;
                Vector3 pos = new Vector3(x * Region.compressedWidth, y * Region.height + displacement, 0);

                // Instantiate Region GameObject
                GameObject regionObj = Object.Instantiate(Controller.regionTemplate, pos, Quaternion.identity);
                
                // Assign its attrbutes
                Region region = regionObj.GetComponent<Region>();
                region.altitude = Helper.getPerlinValue((float)x / width, (float)y / height, altitudePerlinOffset);

                float latitude = (float)y / (height-1); // 0 - 1
                // With 13 rows, row 6 gives latitude 0.5 and a latitude temperature of 1, while
                // the first and last rows give 0.
                float latitudeTemperature = -Mathf.Pow(latitude * 2f - 1f, 2f) + 1; // 0 - 1 | parabol

                float localTemperature = Helper.getPerlinValue((float)x / width, (float)y / height, temperaturePerlinOffset);
                // Noise adds at most about 0.3, so the first and last rows nearly always fall
                // under Region's ice threshold of 0.3.
                region.temperature = Mathf.Clamp01(latitudeTemperature + localTemperature * 0.3f);

                region.humidity = Helper.getPerlinValue((float)x / width, (float)y / height, humidityPerlinOffset);

                region.assignBiome();
                region.updateSprite(Controller.MapMode.Terrain);

                regions.Add(region);
                sum += pos;
            }
        }
        // Move the camera
        sum.z = -(width * height);
        // Dividing the sum by the region count averages the positions, and the z of
        // -(width*height) becomes -1.
        Controller.mainCamera.transform.position = sum / (width * height);
    }
}
