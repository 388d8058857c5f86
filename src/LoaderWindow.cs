/*
 * Loader window that hides itself after hideAfter seconds, or at once on focus loss when
 * hideOnFocusLost is set.
 */
using VELREVEL.Windows;

public class LoaderWindow : Window
{
    public float hideAfter = 3f;
    public bool hideOnFocusLost = true;

    protected override void Start()
    {
        // Invoke looks up Hide by name, so the string must match that method.
        Invoke("Hide", hideAfter);
        base.Start();
    }

    private void OnApplicationFocus(bool focus)
    {
        if (hideOnFocusLost && !focus)
        {
            Hide();
        }
    }
}
