/// <summary>
/// Window offering the purchase; origin tells where it was opened from.
/// </summary>
public class IAPWindow : TweenWindow
{
    public string origin;

    public void Close()
    {
        Hide();
    }
}
