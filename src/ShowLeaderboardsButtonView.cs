using UnityEngine;

/// <summary>
/// Button that shows the leaderboards.
/// </summary>
public class ShowLeaderboardsButtonView : ButtonView
{
}
