/// <summary>
/// The sound button's states, in the order it cycles through them.
/// </summary>
public enum SoundMode
{
    Both,
    Sfx,
    Music,
    None
}
