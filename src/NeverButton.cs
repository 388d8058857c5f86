/// <summary>
/// Empty button view; all it has comes from ButtonView.
/// </summary>
public class NeverButton : ButtonView
{
}
