/// <summary>
/// Empty button view; all it has comes from the ButtonView base.
/// </summary>
public class ApplicationQuitButton : ButtonView
{
}
