using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton for the saved game: loads it on Awake, shows it in the shop, and writes it back with
/// SaveData.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager current;

    public GameData data;
    public bool BackSound;
    public bool effSound;
    /// <summary>
    /// true plays BGMusic, false BGMusic2.
    /// </summary>
    public bool backChoise;

    #region Public
    public Text coin_Value;
    public Text life_Value;
    public Text po_lv;
    public Text po_coin;
    public Text sh_lv;
    public Text sh_coin;
    public Text ma_lv;
    public Text ma_coin;

    /// <summary>
    /// The game-over dialog, whose buttons TextCtrl labels; PlayerDid shows it.
    /// </summary>
    public GameObject gameOver;
    #endregion

    string DataPath()
    {
        return Path.Combine(Application.persistentDataPath, "GameData.json");
    }

    void Awake()
    {
        if (current == null)
        {
            current = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // A new game has no file yet and starts from the defaults.
        if (File.Exists(DataPath()))
        {
            data = JsonUtility.FromJson<GameData>(File.ReadAllText(DataPath()));
        }
        else
        {
            data = new GameData();
        }
        BackSound = data.BackSoundData;
        effSound = data.effSoundData;
    }

    /// <summary>
    /// Shows the saved values in the shop Texts that this scene has, as WeaponCtrl writes them.
    /// </summary>
    void Start()
    {
        if (coin_Value) coin_Value.text = string.Empty + GetThousandCommaText((int)data.coin_Value);
        if (life_Value) life_Value.text = string.Empty + data.life_Value;
        if (po_lv) po_lv.text = string.Empty + data.po_lv + "/100";
        if (po_coin) po_coin.text = string.Empty + GetThousandCommaText(data.poCoinMax);
        if (sh_lv) sh_lv.text = string.Empty + data.sh_lv + "/100";
        if (sh_coin) sh_coin.text = string.Empty + GetThousandCommaText(data.shCoinMax);
        if (ma_lv) ma_lv.text = string.Empty + data.ma_lv + "/40";
        if (ma_coin) ma_coin.text = string.Empty + GetThousandCommaText(data.maCoinMax);
    }

    public void SaveData()
    {
        File.WriteAllText(DataPath(), JsonUtility.ToJson(data));
    }

    /// <summary>
    /// 12345 gives "12,345".
    /// </summary>
    public string GetThousandCommaText(int num)
    {
        return num.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The ship is lost: shows the game-over dialog.
    /// </summary>
    public void PlayerDid()
    {
        Debug.Log("Player did");
        gameOver.SetActive(true);
    }
}
