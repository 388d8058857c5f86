/// <summary>
/// Holds the gameplay that the map editor plays its maps in.
/// </summary>
public class GameplayWrapper
{
}
