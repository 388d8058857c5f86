using UnityEngine.UI;

/// <summary>
/// Graphic that draws nothing and only takes raycasts.
/// </summary>
public class EmptyGraphic : Graphic
{
}
