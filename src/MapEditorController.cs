/// <summary>
/// The map editor's state.
/// </summary>
public class MapEditorController
{
    public LevelObject currentLoadedLevel;
}
