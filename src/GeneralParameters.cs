using System;

/// <summary>
/// Game parameters that remote config may override.
/// </summary>
[Serializable]
public struct GeneralParameters
{
    public int adFreeLevelNumber;
    public int adRate;
    public bool rateWindowEnabled;
    public int iapWindowFreeLevelNumber;
    public bool iapWindowEnabled;
}
