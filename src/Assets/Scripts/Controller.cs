/*
 * Copies its inspector-assigned template and camera into static fields, registers the biome table
 * and then generates the world. After that it pans the camera each frame from the horizontal and
 * vertical input axes. Map, Region and WorldGenerator read these static fields, so they must be
 * filled before WorldGenerator.gen runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Controller : MonoBehaviour {

    public GameObject _regionTemplate;
    public static GameObject regionTemplate;

    public GameObject _mainCamera;
    public static GameObject mainCamera;

    public static List<Biome> biomes = new List<Biome>();
    public static Biome sea;
    public static Biome ice;

    public static HashSet<Culture> cultures = new HashSet<Culture>();

    public enum MapMode { Terrain, Culture };

    // Use this for initialization
    void Start () {
        // Set region template object to class attribute
        initNonStaticObjects();

        // Add all biomes objects
        // Name      Altitude   Temperature   Humidity
        biomes.Add(new Biome("forest", 1000, 10, 50));
        biomes.Add(new Biome("mountains", 4000, 0, 30));
        biomes.Add(new Biome("sea", -100, 10, 80));
        biomes.Add(new Biome("desert", 100, 40, 0));
        biomes.Add(new Biome("marsh", 0, 20, 100));
        biomes.Add(new Biome("plains", 0, 20, 40));
        biomes.Add(new Biome("ice", 0, -10, 30));

        // Picked by index, so these depend on the order of the Add calls above; reordering the
        // list changes which biome Region forces for cold or low regions.
        sea = biomes[2];
        ice = biomes[6];

        // Generates 25 columns by 13 rows of regions.
        WorldGenerator.gen(25, 13);
    }

    private void initNonStaticObjects() {
        regionTemplate = _regionTemplate;
        mainCamera = _mainCamera;
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = mainCamera.transform.position;
        pos.x += Input.GetAxis("Horizontal");
        pos.y += Input.GetAxis("Vertical");
        mainCamera.transform.position = pos;
    }
}
