/// <summary>
/// Empty button view that inherits everything from ButtonView.
/// </summary>
public class NotNowButton : ButtonView
{
}
