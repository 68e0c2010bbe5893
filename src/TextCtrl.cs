/*
 * Sets the captions of eight UI labels to Korean, Japanese or English, according to the language
 * number saved in GameManager's data, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextCtrl : MonoBehaviour
{

    private int langNum;

    #region Public
    public Text btnContinue;

    public Text btnVideo;
    public Text btnVideo2;
    public Text btnNoLife;

    public Text btnExit;
    public Text btnReturnToBase;

    public Text giveUpCoin;
    public Text btnWeapon;
    #endregion

    // Use this for initialization
    void Start()
    {
        // Read only once, so a later change to the saved language during the scene does not update
        // the labels.
        langNum = GameManager.current.data.langNum;
        Debug.Log("langNum :"+langNum);
        ChangeLanguage();
    }
    private void ChangeLanguage()
	{
        // 1 is Korean, 2 Japanese and 3 English; any other value leaves every label with the text
        // it already had. All eight Text references must be assigned for the chosen case to
        // complete.
        switch (langNum)
        {
            case 1:
                btnContinue.text = "계속";
                btnVideo.text = "광고 시청";
                btnVideo2.text = "광고 시청";
                btnNoLife.text = "\"LIFE\"가 부족합니다.";
                btnExit.text = "게임종료";
                btnReturnToBase.text = "기지로 복귀";
                giveUpCoin.text = "코인을 포기합니다!";
                btnWeapon.text = "무기고";
                break;
            case 2:
                btnContinue.text = "続いて行く";
                btnVideo.text = "広告視聴";
                btnVideo2.text = "広告視聴";
                btnNoLife.text = "\"LIFE\"が不足します。";
                btnExit.text = "ゲーム終了";
                btnReturnToBase.text = "基地に復帰した";
                giveUpCoin.text = "コインを放棄します。";
                btnWeapon.text = "武器庫";
                break;
            case 3:
                btnContinue.text = "Continue";
                btnVideo.text = "Video";
                btnVideo2.text = "Video";
                btnNoLife.text = "Insufficient \"LIFE\"";
                btnExit.text = "EXIT";
                btnReturnToBase.text = "RETURN TO BASE";
                giveUpCoin.text = "(Give Up Coin)";
                btnWeapon.text = "WEAPON STORAGE";
                break;
        }
    }
}
