/*
 * Gives each culture a random colour from Helper's seeded generator.
 */
using UnityEngine;

public class Culture {
    public Color color;
    public Culture() {
        color = new Color(Helper.getRandom(), Helper.getRandom(), Helper.getRandom());
    }
}
