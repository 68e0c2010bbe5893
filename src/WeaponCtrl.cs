/*
 * Runs the weapon storage upgrades. Each button handler spends coins from GameManager's saved data
 * to raise the power, shield or magnet level or to buy a life, then refreshes GameManager's
 * labels, saves, plays a button sound, and dims any panel the remaining coins cannot buy. Upgrade
 * costs grow by the coinLate factor while they are below 500 and then settle at 600, while a life
 * always costs 5000. All state lives in GameManager.current.data; this class keeps only the panel
 * references and coinLate.
 */
using UnityEngine;
using UnityEngine.UI;
public class WeaponCtrl : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to run Start; later instances destroy their own game object.
    /// </summary>
    public static WeaponCtrl current;

    #region Public
    public CanvasGroup canvasPower;
    public CanvasGroup canvasShield;
    public CanvasGroup canvasMagnet;
    public CanvasGroup canvasLife;
    /// <summary>
    /// Multiplier applied to an upgrade's cost after each purchase, while that cost is below 500.
    /// </summary>
    public float coinLate;
    #endregion
    // Use this for initialization
    void Start()
    {
        if (current == null)
        {
            current = this;
        }
        else
        {
            Destroy(gameObject);
        }
        canvasAlphaFn();
    }

    public void btnPower()
    {
        // Coins must exceed the cost strictly, so exactly 100 coins cannot buy a 100-coin upgrade;
        // the level cap is 100.
        if (GameManager.current.data.coin_Value > GameManager.current.data.poCoinMax && GameManager.current.data.po_lv < 100)
        {
            GameManager.current.data.po_lv++;
            GameManager.current.data.coin_Value -= GameManager.current.data.poCoinMax;
            // Example with coinLate 1.2: a cost of 100 becomes 120 and 480 becomes 576 (the int
            // cast truncates). Since 576 is not below 500, the next purchase sets 600, where the
            // cost then stays.
            if (GameManager.current.data.poCoinMax < 500)
            {
                GameManager.current.data.poCoinMax = (int)(GameManager.current.data.poCoinMax * coinLate);
            }
            else
            {
                GameManager.current.data.poCoinMax = 600;
            }
            GameManager.current.po_lv.text = string.Empty + GameManager.current.data.po_lv +"/100";
            GameManager.current.po_coin.text = string.Empty + GameManager.current.GetThousandCommaText(GameManager.current.data.poCoinMax);
            GameManager.current.coin_Value.text = string.Empty + GameManager.current.GetThousandCommaText((int)GameManager.current.data.coin_Value);
            // Saved after the data and labels change, so the stored values include this purchase.
            GameManager.current.SaveData();
            AudioCtrl.current.buttonSound();
            canvasAlphaFn();
        }
    }
    public void btnShield()
    {
        if (GameManager.current.data.coin_Value > GameManager.current.data.shCoinMax && GameManager.current.data.sh_lv < 100)
        {
            GameManager.current.data.sh_lv++;
            // Shield value is the level plus 3; for example, level 5 gives 8.
            GameManager.current.data.sh_value = GameManager.current.data.sh_lv + 3;
            GameManager.current.data.coin_Value -= GameManager.current.data.shCoinMax;
            if (GameManager.current.data.shCoinMax < 500)
            {
                GameManager.current.data.shCoinMax = (int)(GameManager.current.data.shCoinMax * coinLate);
            }
            else
            {
                GameManager.current.data.shCoinMax = 600;
            }
            GameManager.current.sh_lv.text = string.Empty + GameManager.current.data.sh_lv + "/100";
            GameManager.current.sh_coin.text = string.Empty + GameManager.current.GetThousandCommaText(GameManager.current.data.shCoinMax);
            GameManager.current.coin_Value.text = string.Empty + GameManager.current.GetThousandCommaText((int)GameManager.current.data.coin_Value);
            GameManager.current.SaveData();
            AudioCtrl.current.buttonSound();
            canvasAlphaFn();
        }
    }
    public void btnMagnet()
    {
        if (GameManager.current.data.coin_Value > GameManager.current.data.maCoinMax && GameManager.current.data.ma_lv < 40)
        {
            GameManager.current.data.ma_lv++;
            // Magnet value starts at 1 and grows by 0.1 per level, so level 40, its cap, gives
            // about 5.
            GameManager.current.data.ma_value = GameManager.current.data.ma_lv * 0.1f + 1;
            GameManager.current.data.coin_Value -= GameManager.current.data.maCoinMax;
            if (GameManager.current.data.maCoinMax < 500)
            {
                GameManager.current.data.maCoinMax = (int)(GameManager.current.data.maCoinMax * coinLate);
            }
            else
            {
                GameManager.current.data.maCoinMax = 600;
            }
            GameManager.current.ma_lv.text = string.Empty + GameManager.current.data.ma_lv +"/40";
            GameManager.current.ma_coin.text = string.Empty + GameManager.current.GetThousandCommaText(GameManager.current.data.maCoinMax);
            GameManager.current.coin_Value.text = string.Empty + GameManager.current.GetThousandCommaText((int)GameManager.current.data.coin_Value);
            GameManager.current.SaveData();
            AudioCtrl.current.buttonSound();
            canvasAlphaFn();
        }
    }
    public void btnLife()
    {
        // Unlike the upgrades, a life has a fixed price, no cap and an inclusive check, so exactly
        // 5000 coins is enough.
        if (GameManager.current.data.coin_Value >= 5000)
        {
            GameManager.current.data.life_Value ++;
            GameManager.current.data.coin_Value -= 5000;
            GameManager.current.coin_Value.text = string.Empty + GameManager.current.GetThousandCommaText((int)GameManager.current.data.coin_Value);
            GameManager.current.life_Value.text = string.Empty + GameManager.current.data.life_Value;
            GameManager.current.SaveData();
            AudioCtrl.current.buttonSound();
            canvasAlphaFn();
        }
    }
    /// <summary>
    /// Full opacity marks a panel the current coins can buy and 0.6 dims it. It uses the same
    /// comparisons as the handlers: strictly greater than the cost for upgrades, and at least 5000
    /// for a life. Levels are not checked.
    /// </summary>
    public void canvasAlphaFn()
    {
        if (GameManager.current.data.coin_Value > GameManager.current.data.poCoinMax)
        {
            canvasPower.alpha = 1;
        }
        else
        {
            canvasPower.alpha = 0.6f;
        }
        if (GameManager.current.data.coin_Value > GameManager.current.data.shCoinMax)
        {
            canvasShield.alpha = 1;
        }
        else
        {
            canvasShield.alpha = 0.6f;
        }
        if (GameManager.current.data.coin_Value > GameManager.current.data.maCoinMax)
        {
            canvasMagnet.alpha = 1;
        }
        else
        {
            canvasMagnet.alpha = 0.6f;
        }
        if(GameManager.current.data.coin_Value >= 5000)
        {
            canvasLife.alpha = 1;
        }
        else
        {
            canvasLife.alpha = 0.6f;
        }
    }
}
