using UnityEngine;

/// <summary>
/// Root of a map's tiles in the scene.
/// </summary>
public class MapView : MonoBehaviour
{
}
