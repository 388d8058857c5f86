using UnityEngine;

/// <summary>
/// Keeps the save in PlayerPrefs: loaded when created, written and announced through
/// OnPlayerSaveChangeSignal on every change.
/// </summary>
public class PlayerSave : IPlayerSave
{
    [Inject]
    public OnPlayerSaveChangeSignal onPlayerSaveChangeSignal { get; set; }

    private readonly RateSaveData rateSaveData = new RateSaveData();
    private readonly IAPWindowSaveData iapWindowSaveData = new IAPWindowSaveData();
    private int mMaxLevelID;
    private bool mNoAds;
    private bool mHintsTutorialShown;
    private bool mSfxEnabled;
    private bool mMusicEnabled;
    private bool mSoundsEnabled;

    public PlayerSave()
    {
        rateSaveData.enabled = GetBool("rateMessageEnabled", true);
        iapWindowSaveData.enabled = GetBool("iapWindowEnabled", true);
        iapWindowSaveData.lastIAPWindowShown = PlayerPrefs.GetInt("lastIAPWindowShown");
        mMaxLevelID = PlayerPrefs.GetInt("maxLevelID");
        mNoAds = GetBool("noAds", false);
        mHintsTutorialShown = GetBool("hintsTutorialShown", false);
        mSfxEnabled = GetBool("sfxEnabled", true);
        mMusicEnabled = GetBool("musicEnabled", true);
        mSoundsEnabled = GetBool("soundsEnabled", true);
    }

    public bool rateMessageEnabled { get { return rateSaveData.enabled; } set { rateSaveData.enabled = value; Save(); } }
    public bool iapWindowEnabled { get { return iapWindowSaveData.enabled; } set { iapWindowSaveData.enabled = value; Save(); } }
    public int lastIAPWindowShown { get { return iapWindowSaveData.lastIAPWindowShown; } set { iapWindowSaveData.lastIAPWindowShown = value; Save(); } }
    public int maxLevelID { get { return mMaxLevelID; } set { mMaxLevelID = value; Save(); } }
    public bool noAds { get { return mNoAds; } set { mNoAds = value; Save(); } }
    public bool hintsTutorialShown { get { return mHintsTutorialShown; } set { mHintsTutorialShown = value; Save(); } }
    public bool sfxEnabled { get { return mSfxEnabled; } set { mSfxEnabled = value; Save(); } }
    public bool musicEnabled { get { return mMusicEnabled; } set { mMusicEnabled = value; Save(); } }
    public bool soundsEnabled { get { return mSoundsEnabled; } set { mSoundsEnabled = value; Save(); } }

    private static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    private void Save()
    {
        PlayerPrefs.SetInt("rateMessageEnabled", rateSaveData.enabled ? 1 : 0);
        PlayerPrefs.SetInt("iapWindowEnabled", iapWindowSaveData.enabled ? 1 : 0);
        PlayerPrefs.SetInt("lastIAPWindowShown", iapWindowSaveData.lastIAPWindowShown);
        PlayerPrefs.SetInt("maxLevelID", mMaxLevelID);
        PlayerPrefs.SetInt("noAds", mNoAds ? 1 : 0);
        PlayerPrefs.SetInt("hintsTutorialShown", mHintsTutorialShown ? 1 : 0);
        PlayerPrefs.SetInt("sfxEnabled", mSfxEnabled ? 1 : 0);
        PlayerPrefs.SetInt("musicEnabled", mMusicEnabled ? 1 : 0);
        PlayerPrefs.SetInt("soundsEnabled", mSoundsEnabled ? 1 : 0);
        PlayerPrefs.Save();
        onPlayerSaveChangeSignal.Dispatch();
    }
}
