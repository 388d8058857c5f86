/// <summary>
/// Plain public fields with no logic or constructor; callers set every value.
/// </summary>
public class LevelOrientationDataContainer
{
	public bool clicked;
	public float latchedTime;
	public int changedCount;
	public bool rightSide;
}
