/*
 * Checks the remote-config wrapper against a config file. The tests cover fetch counting through
 * log lines, the periodic refetch started by the main scene, typed getters with defaults, and the
 * switch-off after a value fails to parse.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using VELREVEL.Backend;
using Xunit;

public class RemoteConfigTests : GameTest
{
    int Fetches => Log.Split('\n').Count(l => l.Contains("[VELREVEL.RemoteConfig] Fetch()"));

    [Fact]
    public void MainFetchesEvery600SecondsAndTheProviderTakesRemoteValues()
    {
        RemoteConfigFile("interstitialShowRate=7\nrateWindowEnabled=false");
        RemoteConfig.Fetch();
        StartMain();
        var provider = Bound<GeneralParametersProvider>();
        var ads = Bound<BI.Ads.MainAdService>();
        Assert.Equal((7, false, 5), (provider.parameters.adRate, provider.parameters.rateWindowEnabled, provider.parameters.adFreeLevelNumber));
        Assert.Equal(7, ads.adShowRate);
        // One fetch comes from the explicit call and one from startup.
        Assert.Equal(2, Fetches);

        RemoteConfigFile("interstitialShowRate=2");
        // 599 steps bring no new fetch, but two more do. The new rate reaches the provider and the
        // ad service only after ActivateFetched.
        EngineLoop.Step(599);
        Assert.Equal(2, Fetches);
        EngineLoop.Step(2);
        Assert.Equal(3, Fetches);
        RemoteConfig.ActivateFetched();
        Assert.Equal((2, 2), (provider.parameters.adRate, ads.adShowRate));
    }

    [Fact]
    public void MissingKeysGiveDefaultsAndABadValueSwitchesRemoteConfigOff()
    {
        int changes = 0;
        UnityAction count = () => changes++;
        RemoteConfig.OnChange += count;
        try
        {
            RemoteConfigFile("n=abc\nk=5\ns=hi\nb=yes\nd=2.5");
            RemoteConfig.Fetch();
            RemoteConfig.ActivateFetched();
            RemoteConfig.ActivateFetched();
            // A second activation with nothing newly fetched does not raise OnChange again.
            Assert.Equal(1, changes);
            Assert.Equal((5, "hi", true, 2.5f), (RemoteConfig.GetInt("k", 1), RemoteConfig.GetString("s"), RemoteConfig.GetBool("b"), RemoteConfig.GetFloat("d")));
            Assert.Equal((4, "x", true, 1.5), (RemoteConfig.GetInt("m", 4), RemoteConfig.GetString("m", "x"), RemoteConfig.GetBool("m", true), RemoteConfig.GetDouble("m", 1.5)));

            // Parsing abc as an int fails: the default is returned and an error is logged. From
            // then on every getter returns its default, and Fetch logs no further fetch and raises
            // no change.
            Assert.Equal(8, RemoteConfig.GetInt("n", 8));
            Assert.Contains("[VELREVEL.RemoteConfig] RemoteConfig error", Log);
            Assert.Equal((1, "d"), (RemoteConfig.GetInt("k", 1), RemoteConfig.GetString("s", "d")));
            RemoteConfig.Fetch();
            RemoteConfig.ActivateFetched();
            Assert.Equal((1, 1), (Fetches, changes));
        }
        finally
        {
            // OnChange is static, so the handler is removed to keep it out of later tests.
            RemoteConfig.OnChange -= count;
        }
    }
}
