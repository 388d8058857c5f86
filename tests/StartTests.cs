/*
 * Boots the game from a bare loader object and checks the startup effects after a tenth of a
 * second: the frame-rate cap, the loader's own object being gone, a bound main context, the
 * remote-config and audio log lines, and no open window.
 */
using UnityEngine;
using VELREVEL.Windows;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void MainLoaderLoadsTheMainContextAndStartsItsServices()
    {
        Scenes.Register();
        new GameObject("Loader").AddComponent<MainLoader>();
        EngineLoop.Run(0.1f);

        Assert.Equal(60, Application.targetFrameRate);
        Assert.Null(GameObject.Find("Loader"));
        Assert.NotNull(Get<MainContextView>().context);
        Assert.Contains("[VELREVEL.RemoteConfig] ActivateFetched()", Log);
        Assert.Contains("[VELREVEL.RemoteConfig] Fetch()", Log);
        Assert.Contains("[AudioMixer] snapshot Both", Log);
        Assert.Null(WindowManager.GetTopWindow());
    }
}
