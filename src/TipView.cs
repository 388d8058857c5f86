/// <summary>
/// Tip marker on the map; it spawns as a tile does.
/// </summary>
public class TipView : TileView
{
}
