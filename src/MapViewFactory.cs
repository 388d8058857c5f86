/*
 * Instantiates the map view prefab under the given parent and, when the content plus the margins
 * would not fit the main camera's orthographic view, shrinks it uniformly to fit the tighter axis.
 */
using UnityEngine;

public class MapViewFactory : MonoBehaviour
{
    [SerializeField]
    private MapView mapViewPrefab;
    [SerializeField]
    private float minimumMarginX;
    [SerializeField]
    private float minimumMarginY;

    public MapView CreateMapView(Transform parent, Vector2 contentSize)
    {
        MapView mapView = Instantiate(mapViewPrefab, parent);
        float worldHeight = Camera.main.orthographicSize * 2;
        float worldWidth = worldHeight * Camera.main.aspect;

        if (contentSize.x + minimumMarginX > worldWidth || contentSize.y + minimumMarginY > worldHeight)
        {
            float difference;
            float scale;
            // Picks the axis with less room left over, the one where the content overflows most.
            if (worldWidth - minimumMarginX - contentSize.x < worldHeight - minimumMarginY - contentSize.y)
            {
                difference = Mathf.Abs((worldWidth - minimumMarginX) - contentSize.x);
                // For example, world width 10, margin 1 and content width 12 give difference 3 and
                // scale 1 - 3/12 = 0.75, so the content shrinks to 9 wide.
                scale = 1 - (difference / contentSize.x);
            }
            else
            {
                difference = Mathf.Abs((worldHeight - minimumMarginY) - contentSize.y);
                scale = 1 - (difference / contentSize.y);
            }
            mapView.transform.localScale = new Vector3(scale, scale, 1);
        }

        return mapView;
    }
}
