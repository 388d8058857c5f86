/// <summary>
/// State of the level being played.
/// </summary>
public class CurrentGameplayInfo
{
    /// <summary>
    /// -1 when no special level is active.
    /// </summary>
    public int activeSpecialID = -1;

    public void ActivateSpecial(int id)
    {
        activeSpecialID = id;
    }
}
