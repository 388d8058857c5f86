using System;
using System.Collections.Generic;

/// <summary>
/// Save data containing data about the special levels.
/// </summary>
[Serializable]
public class SpecialLevelsSaveData
{
    /// <summary>
    /// Stored IDs of special levels that have been played.
    /// </summary>
    public List<int> specialLevelsPlayed = new List<int>();
    
    /// <summary>
    /// Merges by union: IDs from the other copy are added once, and IDs are never removed.
    /// </summary>
    public void Merge(SpecialLevelsSaveData data)
    {
        foreach(int id in data.specialLevelsPlayed)
        {
            this.SetSpecialLevelPlayed(id);
        }
    }

    /// <summary>
    /// Mark that a particular special level has been played.
    /// </summary>
    /// <param name="levelID">ID of the special level.</param>
    public void SetSpecialLevelPlayed(int levelID)
    {
        // Checking first keeps each level ID at most once in the list, which Merge relies on to
        // stay idempotent.
        if(!this.GetSpecialLevelPlayed(levelID))
        {
            specialLevelsPlayed.Add(levelID);
        }
    }

    /// <summary>
    /// Gets whether a particular special level has been played.
    /// </summary>
    /// <returns><c>true</c>, if special level was played, <c>false</c> otherwise.</returns>
    /// <param name="levelID">ID of the special level.</param>
    public bool GetSpecialLevelPlayed(int levelID)
    {
        return specialLevelsPlayed.Contains(levelID);
    }
}
