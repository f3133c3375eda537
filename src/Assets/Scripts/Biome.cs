/*
 * Holds one biome's climate point, normalised to about 0 to 1 on altitude, temperature and
 * humidity, plus a sprite read from an image named after the biome. Region compares its own
 * normalised values with these points to pick the nearest biome.
 */
using UnityEngine;

public class Biome {

    public string name;

    private float altitude;
    private float temperature;
    private float humidity;

    public Sprite sprite = null;

    public Biome(string name, float altitude, float temperature, float humidity) {
        this.name = name;
        this.altitude = normalizeAltitude(altitude);
        this.temperature = normalizeTemperature(temperature);
        this.humidity = normalizeHumidity(humidity);
        // The sprite stays null when the image file is missing or cannot be decoded.
        this.sprite = Helper.loadSprite("Assets/Biomes/" + name + ".png");
    }

    // Lowest : -8000, Highest : 5000, Average : -1500
    public static float normalizeAltitude(float altitude) {
        // Not clamped: forest's 1000 gives (1000+5000)/10000 = 0.6, and sea's -100 gives 0.49.
        return (altitude + 5000) / 10000;
    }

    // Lowest : -20, Highest : 50, Average : 12.5
    public static float normalizeTemperature(float temperature) {
        return (temperature + 20) / 70;
    }

    // 0 - 100
    public static float normalizeHumidity(float humidity) {
        return humidity / 100;
    }

    public float distance(float altitude, float temperature, float humidity) {
        Vector3 distance = new Vector3();
        distance.x = this.altitude - altitude;
        distance.y = this.temperature - temperature;
        distance.z = this.humidity - humidity;
        // Squared distance is enough for nearest-point comparison and avoids a square root.
        return distance.sqrMagnitude;
    }
}
