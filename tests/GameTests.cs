/*
 * Tests the game scripts against the world that Program.startGame builds: image loading, the
 * generated map and its cultures, camera panning, the map-mode buttons and how biomes are chosen.
 * Keys are faked by writing Input.axes, and Update is called by reflection through Program.call,
 * as the example does. Tests that change shared state put it back before they end. The generation
 * test swaps Map.regions for an empty set and then restores it and the camera, and the panning
 * test returns the camera to its start.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The scripts keep static state: one world, started as the example starts it, serves every test, one at a time
public class GameTests {
    static GameTests() {
        Program.startGame();
    }

    [Fact]
    public void loadTextureReadsImagesOnly() {
        // The path is relative, so the tests must run with the Unity project root as the working
        // directory, as the example does.
        Texture2D placeholder = Helper.loadTexture("Assets/Biomes/plains.png");
        Assert.Equal(8, placeholder.width);
        Assert.Equal(8, placeholder.height);
        Assert.Null(Helper.loadTexture("Assets/Biomes/missing.png"));
        Assert.Null(Helper.loadSprite("Assets/Biomes/missing.png"));
        // The file exists but does not decode, so null must also come back for bad data, not only
        // for a missing file.
        string text = Path.GetTempFileName();
        File.WriteAllText(text, "not an image");
        Assert.Null(Helper.loadTexture(text));
    }

    [Fact]
    public void startGeneratesTheWorld() {
        Assert.Equal(325, Map.regions.Count);
        Assert.All(Map.regions, r => Assert.Same(r.biome.sprite, Program.shown(r)));
        Assert.All(Map.regions.Where(r => Program.row(r) == 0 || Program.row(r) == 12), r => Assert.Same(Controller.ice, r.biome));
        Region[] settled = Map.regions.Where(r => r.culture != null).ToArray();
        Assert.Equal(4, Controller.cultures.Count);
        Assert.Equal(Controller.cultures, settled.Select(r => r.culture).ToHashSet());
        Assert.All(settled, r => Assert.Equal("plains", r.biome.name));
        Vector3 camera = Controller.mainCamera.transform.position;
        // The camera starts over the map's centre: its x and y equal the mean of all region
        // positions, to within 0.001.
        Assert.Equal(Map.regions.Average(r => r.gameObject.transform.position.x), camera.x, 0.001f);
        Assert.Equal(Map.regions.Average(r => r.gameObject.transform.position.y), camera.y, 0.001f);

        // A map too cold for plains: generation ends with the cultures it has
        HashSet<Region> world = Map.regions;
        Map.regions = new HashSet<Region>();
        // Running on a task with a ten-second limit makes a generation that never stops fail the
        // test instead of hanging it.
        Assert.True(Task.Run(() => WorldGenerator.gen(2, 2)).Wait(10000));
        Assert.All(Map.regions, r => Assert.Same(Controller.ice, r.biome));
        Assert.Equal(4, Controller.cultures.Count);
        // Restoring the first world and the camera keeps the other tests, which read the same
        // static fields, unaffected.
        Map.regions = world;
        Controller.mainCamera.transform.position = camera;
    }

    [Fact]
    public void arrowKeysPanTheCamera() {
        Vector3 start = Controller.mainCamera.transform.position;
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -0.5f;
        Program.call(Program.controller, "Update");
        // One Update adds the axis values to the camera once, so horizontal 1 and vertical -0.5
        // move it by (+1, -0.5, 0).
        Vector3 moved = new Vector3(start.x + 1, start.y - 0.5f, start.z);
        Assert.Equal(moved, Controller.mainCamera.transform.position);
        // With no axis set, GetAxis gives 0 for both, so a second Update must leave the camera
        // where it was.
        Input.axes.Clear();
        Program.call(Program.controller, "Update");
        Assert.Equal(moved, Controller.mainCamera.transform.position);
        Controller.mainCamera.transform.position = start;
    }

    [Fact]
    public void buttonsSwitchTheMapMode() {
        Program.ui.setCultureMapMode();
        // In culture mode every pixel of a region's texture is its culture's colour, or black
        // where no culture lives.
        Assert.All(Map.regions, r => Assert.All(Program.shown(r).texture.GetPixels(),
            pixel => Assert.Equal(r.culture == null ? new Color(0, 0, 0) : r.culture.color, pixel)));
        // All unsettled regions share a single sprite rather than each getting a black texture of
        // its own.
        Assert.Single(Map.regions.Where(r => r.culture == null).Select(Program.shown).Distinct());
        Program.ui.setTerrainMapMode();
        Assert.All(Map.regions, r => Assert.Same(r.biome.sprite, Program.shown(r)));
    }

    [Fact]
    public void assignBiomeTakesIceThenSeaThenTheNearest() {
        // Temperature 0.1 gives ice; raising it to 0.8 at the same low altitude of 0.2 gives sea.
        Region region = new Region { temperature = 0.1f, altitude = 0.2f };
        region.assignBiome();
        Assert.Same(Controller.ice, region.biome);
        region.temperature = 0.8f;
        region.assignBiome();
        Assert.Same(Controller.sea, region.biome);
        // Raw values go through the Biome normalizers, so a high, hot and dry region lands nearest
        // the desert biome.
        region.altitude = Biome.normalizeAltitude(100);
        region.temperature = Biome.normalizeTemperature(40);
        region.humidity = Biome.normalizeHumidity(0);
        region.assignBiome();
        Assert.Equal("desert", region.biome.name);
    }
}
