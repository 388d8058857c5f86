using strange.extensions.command.impl;

/// <summary>
/// Makes the chosen level the one the editor has loaded.
/// </summary>
public class LoadMapClickedCommand : Command
{
    [Inject]
    public LevelObject level { get; set; }

    [Inject]
    public MapEditorController mapEditorController { get; set; }

    public override void Execute()
    {
        mapEditorController.currentLoadedLevel = level;
    }
}
