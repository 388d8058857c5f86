/// <summary>
/// A map as a grid of tile codes, indexed by row, then column.
/// </summary>
public class MapModel
{
    public readonly string[][] tiles;

    public MapModel(string[][] tiles)
    {
        this.tiles = tiles;
    }
}
