/*
 * Drives a swipe controller through begin, drag and end pointer events and records each callback
 * as a string, so that each test compares the whole sequence of outcomes at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SwipeTests : GameTest
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test starts with an empty list.
    /// </summary>
    readonly List<string> events = new List<string>();

    SwipeController Swipe(SwipeScale scale)
    {
        var swipe = Scenes.Add<SwipeController>(new GameObject("Swipe"), ("scale", scale));
        swipe.OnInputSuccess = (v, d) => events.Add($"success {v} {d.x},{d.y}");
        swipe.OnInputFail = () => events.Add("fail");
        return swipe;
    }

    static void Drag(SwipeController swipe, float dx, float dy)
    {
        // The start point is fixed, so each outcome depends only on the offset passed in.
        var from = new Vector2(500, 900);
        ExecuteEvents.Execute(swipe.gameObject, new PointerEventData(null) { position = from }, ExecuteEvents.beginDragHandler);
        ExecuteEvents.Execute(swipe.gameObject, new PointerEventData(null) { position = from + new Vector2(dx, dy) }, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(swipe.gameObject, new PointerEventData(null) { position = from + new Vector2(dx, dy) }, ExecuteEvents.endDragHandler);
    }

    [Fact]
    public void AFarDragSucceedsOnTheDominantAxisAndAShortOneFails()
    {
        SwipeController swipe = Swipe(SwipeScale.Physical);
        float inch = Screen.dpi;

        // The vertical 0.9 inch outweighs the horizontal 0.3, so the expected direction is 0,-1;
        // the 0.02 inch drag is too short and gives the fail callback.
        Drag(swipe, 0.3f * inch, -0.9f * inch);
        Drag(swipe, 0.02f * inch, 0);

        Assert.Equal(new[] { "success (0.00, -0.95) 0,-1", "fail" }, events);
        Assert.False(swipe.isDuringSwipe);
    }

    [Fact]
    public void PixelWidthScaleMeasuresInScreenWidths()
    {
        // A leftward drag of a tenth of the screen width is expected to succeed with direction
        // -1,0.
        Drag(Swipe(SwipeScale.PixelWidth), -0.1f * Screen.width, 0);

        Assert.Equal(new[] { "success (-0.50, 0.00) -1,0" }, events);
    }
}
