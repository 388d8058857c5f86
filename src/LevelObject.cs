using UnityEngine;

/// <summary>
/// A map as text: one row a line, tile codes separated by commas.
/// </summary>
[CreateAssetMenu(fileName = "Level", menuName = "Badly Interrogated/Level")]
public class LevelObject : ScriptableObject
{
    public string map;
}
