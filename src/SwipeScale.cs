/// <summary>
/// Unit a swipe is measured in: inches, or fractions of the screen width or height.
/// </summary>
public enum SwipeScale
{
    Physical,
    PixelWidth,
    PixelHeight
}
