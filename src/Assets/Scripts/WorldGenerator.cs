/*
 * Builds the map, then repeats culture-seeding steps until more than three cultures exist or no
 * plains region lacks a culture.
 */
using UnityEngine;
using System.Linq;

public class WorldGenerator {
    public static void gen(uint width, uint height) {
        Map.init(width, height);
        while (!genStep() && Map.regions.Any(r => r.biome.name == "plains" && r.culture == null)) { }
    }

    public static bool genStep() {
        // Generate cultures
        if (Helper.getRandom() < 0.1f) {
            foreach (Region r in Map.regions) {
                if (r.biome.name == "plains" && Helper.getRandom() < 0.1f && r.culture == null) {
                    Culture culture = new Culture();
                    r.culture = culture;
                    Controller.cultures.Add(culture);
                    if (Controller.cultures.Count > 3) {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
