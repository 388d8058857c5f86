using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Used for storing all sprites relevant to connection creation
/// </summary>
[CreateAssetMenu(fileName = "ConnectionsContainer", menuName = "Badly Interrogated/ConnectionsContainer")]
public class ConnectionsContainer : ScriptableObject
{
    /// <summary>
    /// Entries are looked up by their code, so each code should appear only once.
    /// </summary>
    public List<ConnectionSpriteContainer> sprites;
}

/// <summary>
/// Container for storing individual string-sprite pair
/// </summary>
[Serializable]
public class ConnectionSpriteContainer {
    public Sprite sprite;
    public Sprite outline;
    public Sprite glow;
    /// <summary>
    /// The key that selects this sprite set.
    /// </summary>
    public string code;
}
