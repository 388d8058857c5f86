namespace VELREVEL.Audio
{
    /// <summary>
    /// Which flag of the sound manager a call reads or sets.
    /// </summary>
    public enum SoundToggleMode
    {
        Both,
        SFX,
        Music
    }
}
