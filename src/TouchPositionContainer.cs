using UnityEngine;

/// <summary>
/// World position of the last touch that started a level change.
/// </summary>
public class TouchPositionContainer
{
    public Vector3 lastTouchPosition;
}
