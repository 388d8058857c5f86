/// <summary>
/// Whether hints are shown, and whether the player has earned the right to switch them freely.
/// </summary>
public class HintsService
{
    public bool enabled;
    public bool hintRightsAcquired;

    public void SwitchEnabled()
    {
        enabled = !enabled;
    }
}
