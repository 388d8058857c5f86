/// <summary>
/// The player's saved progress and settings; every change is saved and announced.
/// </summary>
public interface IPlayerSave
{
    bool rateMessageEnabled { get; set; }
    bool iapWindowEnabled { get; set; }
    int lastIAPWindowShown { get; set; }
    int maxLevelID { get; set; }
    bool noAds { get; set; }
    bool hintsTutorialShown { get; set; }
    bool sfxEnabled { get; set; }
    bool musicEnabled { get; set; }
    bool soundsEnabled { get; set; }
}
