/*
 * Context view that supplies MapEditorContext as the type argument to BIContextView.
 */
using BI.Strange;

public class MapEditorContextView : BIContextView<MapEditorContext>
{
}
