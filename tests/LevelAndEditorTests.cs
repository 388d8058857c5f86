/*
 * Checks short and long press detection on the next-level button, built on a bare object. Also
 * checks that the map editor scene passes a loaded level's map into gameplay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelAndEditorTests : GameTest
{
    [Fact]
    public void LevelButtonsTellShortFromLongPresses()
    {
        var go = new GameObject("Next");
        // The object is inactive while the components are added, so the threshold is set before
        // they initialise.
        go.SetActive(false);
        go.AddComponent<Button>();
        NextLevelButtonView view = Scenes.Add<NextLevelButtonView>(go, ("longClickTreshold", 0.5f));
        go.SetActive(true);
        string clicks = "";
        view.OnShortClick += () => clicks += "short ";
        view.OnLongClick += () => clicks += "long ";
        var data = new PointerEventData(null);

        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
        EngineLoop.Run(0.2f);
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
        EngineLoop.Run(1f);
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
        view.button.interactable = false;
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
        EngineLoop.Run(0.2f);

        // A 0.2 s press is under the 0.5 s threshold, so it counts as short, and a 1 s press
        // counts as long. The presses on the non-interactable button add nothing, and the scale
        // ends back at one.
        Assert.Equal("short long ", clicks);
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void TheMapEditorPlaysTheLoadedMap()
    {
        Scenes.Register();
        SceneManager.LoadScene("MapEditor");
        var binder = Get<MapEditorContextView>().context.injectionBinder;
        var level = ScriptableObject.CreateInstance<LevelObject>();
        level.map = "a,b,c\nd, ,f";
        MapModel played = null;
        bool? flag = null;
        binder.GetInstance<InitializeGameplaySignal>().AddListener((map, f) => { played = map; flag = f; });
        binder.GetInstance<CurrentGameplayInfo>().ActivateSpecial(3);

        binder.GetInstance<LoadMapClickedSignal>().Dispatch(level);
        binder.GetInstance<PlayCurrentMapClickedSignal>().Dispatch();

        Assert.Same(level, binder.GetInstance<MapEditorController>().currentLoadedLevel);
        // Rows split on newlines and cells on commas, and the lone space is kept as a cell.
        Assert.Equal(new[] { new[] { "a", "b", "c" }, new[] { "d", " ", "f" } }, played.tiles);
        Assert.False(flag);
        // Playing the map must pass false and reset the special activated as 3 back to -1.
        Assert.Equal(-1, binder.GetInstance<CurrentGameplayInfo>().activeSpecialID);
    }
}
