namespace VELREVEL.Windows
{
    /// <summary>
    /// Plays a window's show or hide and returns its duration.
    /// </summary>
    public interface IWindowAnimation
    {
        float Show();

        float Hide();
    }
}
