using System.Linq;

public static class MapSerializer
{
    public static MapModel Deserialize(LevelObject level)
    {
        string[] rows = level.map.Replace("\r", string.Empty).Split('\n');
        return new MapModel(rows.Select(StringParser.StringToArray).ToArray());
    }
}
