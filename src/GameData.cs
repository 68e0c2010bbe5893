using UnityEngine;

/// <summary>
/// The saved game. A new game starts with these values.
/// </summary>
[System.Serializable]
public class GameData
{
    public float coin_Value = 0;
    public int gameLevel = 1;
    public int life_Value = 3;

    public int po_lv = 0;
    public int sh_lv = 0;
    public int ma_lv = 0;
    // Shield strength is sh_lv + 3 and the magnet multiplier ma_lv * 0.1 + 1, as WeaponCtrl sets them.
    public int sh_value = 3;
    public float ma_value = 1;

    public int poCoinMax = 400;
    public int shCoinMax = 400;
    public int maCoinMax = 400;

    public bool BackSoundData = true;
    public bool effSoundData = true;

    // The codes of TextCtrl: 1 Korean, 2 Japanese, 3 English; any other language falls back to 3.
    public int langNum = SystemLangNum();

    static int SystemLangNum()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            return 1;
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return 2;
        }
        return 3;
    }
}
