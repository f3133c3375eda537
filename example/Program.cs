// The engine's part, as Unity plays the scene: it builds what the scene would hold, calls the scripts
// as Unity does and prints what the screen would show. Run it from src/, the Unity project root.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Program {
    public static Controller controller;
    public static UI ui;

    // The scene: the region prefab, the camera, the Controller with its inspector fields set, the buttons' UI
    public static void startGame() {
        GameObject regionTemplate = new GameObject();
        regionTemplate.AddComponent<SpriteRenderer>();
        regionTemplate.AddComponent<Region>();
        controller = new GameObject().AddComponent<Controller>();
        // Set before Start is called, as Unity fills inspector fields before any script runs.
        controller._regionTemplate = regionTemplate;
        controller._mainCamera = new GameObject();
        ui = new GameObject().AddComponent<UI>();
        call(controller, "Start");
    }

    // Unity calls Start and Update by their names
    public static void call(MonoBehaviour behaviour, string method) {
        // Only non-public instance methods are looked up, so the scripts' Start and Update must be
        // private or protected.
        behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);
    }

    // The region's row on the map, 0 at the bottom; odd columns stand half a region higher
    public static int row(Region region) {
        // Odd columns sit half a region higher, so y / height is a whole number or a half; adding
        // 0.25 truncates both to the row, e.g. 3.0 and 3.5 give 3.25 and 3.75, both row 3.
        return (int)(region.gameObject.transform.position.y / Region.height + 0.25f);
    }

    public static Sprite shown(Region region) {
        return region.gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    static void printSprites(string button) {
        // Compares sprite objects rather than pixels: only a renderer holding the biome's own
        // sprite counts.
        Console.WriteLine("After the " + button + " button, " + Map.regions.Count(r => shown(r) == r.biome.sprite) + " regions show their biome's sprite");
        // Each remaining group is one sprite that no biome owns; its first pixel stands for its
        // colour.
        foreach (var group in Map.regions.GroupBy(shown).Where(g => !Controller.biomes.Any(b => b.sprite == g.Key))) {
            Color color = group.Key.texture.GetPixels()[0];
            Console.WriteLine($"  {group.Count()} regions show the colour ({color.r:0.00}, {color.g:0.00}, {color.b:0.00})");
        }
    }

    static void Main() {
        startGame();
        Console.WriteLine("The map, top row first (a capital where a culture lives):");
        // Higher rows print first so the map reads north at the top.
        foreach (var line in Map.regions.GroupBy(row).OrderByDescending(g => g.Key))
            Console.WriteLine("  " + string.Concat(line.OrderBy(r => r.gameObject.transform.position.x)
                .Select(r => r.culture == null ? r.biome.name[0] : char.ToUpper(r.biome.name[0]))));
        Console.WriteLine("Cultures: " + Controller.cultures.Count);
        Vector3 camera = Controller.mainCamera.transform.position;
        Console.WriteLine($"Camera at ({camera.x:0.00}, {camera.y:0.00}, {camera.z:0.00})");

        // One frame with the right and down arrow keys held
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -1;
        call(controller, "Update");
        camera = Controller.mainCamera.transform.position;
        Console.WriteLine($"After one frame with right and down held, camera at ({camera.x:0.00}, {camera.y:0.00}, {camera.z:0.00})");

        ui.setCultureMapMode();
        printSprites("culture");
        ui.setTerrainMapMode();
        printSprites("terrain");
    }
}
