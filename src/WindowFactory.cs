using UnityEngine;

/// <summary>
/// Creates windows from their prefabs; the caller shows them.
/// </summary>
public class WindowFactory : MonoBehaviour
{
    [SerializeField] private IAPWindow iapWindowPrefab;
    [SerializeField] private TweenWindow hintsTutorialWindowPrefab;
    [SerializeField] private InfoWindow errorWindowPrefab;
    [SerializeField] private LoaderWindow loaderPrefab;

    public IAPWindow CreateIAPWindow(string origin)
    {
        IAPWindow window = Instantiate(iapWindowPrefab);
        window.origin = origin;
        return window;
    }

    public TweenWindow CreateHintsTutorialWindow()
    {
        return Instantiate(hintsTutorialWindowPrefab);
    }

    public InfoWindow CreateErrorWindow()
    {
        return Instantiate(errorWindowPrefab);
    }

    public LoaderWindow CreateLoader(float hideAfter)
    {
        LoaderWindow loader = Instantiate(loaderPrefab);
        loader.hideAfter = hideAfter;
        return loader;
    }
}
