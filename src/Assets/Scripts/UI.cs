/*
 * Button handlers that switch between terrain and culture map modes by redrawing every region in
 * Map.regions.
 */
using UnityEngine;

public class UI : MonoBehaviour {

    public void setTerrainMapMode () {
        setMapMode(Controller.MapMode.Terrain);
    }

    public void setCultureMapMode () {
        setMapMode(Controller.MapMode.Culture);
    }

    public static void setMapMode(Controller.MapMode mapMode) {
        foreach (Region r in Map.regions) {
            r.updateSprite(mapMode);
        }
    }
}
