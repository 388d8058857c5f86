/// <summary>
/// Durations in seconds shared by the UI animations.
/// </summary>
public static class AnimationConstants
{
    public const float MENU_SHOW_DURATION = 0.3f;
    public const float MENU_HIDE_DURATION = 0.2f;
    public const float TRANSITION_DURATION = 0.5f;
    public const float INVERT_DURATION = 0.4f;
    public const float SCREENSHOT_TRANSIT_DURATION = 0.5f;
    public const float HINT_ANIMATION1_DURATION = 0.6f;
    public const float HINT_ANIMATION2_DURATION = 0.3f;
    public const float HINT_DEPTHWAYS_DURATION = 0.6f;
}
