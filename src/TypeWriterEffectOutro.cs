/*
 * Holds the outro's ending line in three languages and picks one by the device language. Awake
 * sets langNum2 from the system language, Start then copies it into langcheck, and LangCheckFn
 * uses langcheck to fill fullText through WordKor, WordJp or WordEng.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypeWriterEffectOutro : MonoBehaviour {

    public int txtCheck;
    public int langNum2;
    private int langcheck;
    public string fullText;
    private string currentText;
    public float delay = 0.1f;
    // Use this for initialization
    void Start () {
        // Start runs after Awake, so langcheck receives the detected language rather than the
        // inspector value of langNum2.
        langcheck = langNum2;
    }
    void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            langNum2 = 1;
            Debug.Log("This system is in Korean. " + langNum2);
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            langNum2 = 2;
            Debug.Log("This system is in Japanese." + langNum2);
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            langNum2 = 3;
            Debug.Log("This system is in English." + langNum2);
        }
        else
        {
            // Any language other than Korean, Japanese or English falls back to English (3).
            langNum2 = 3;
        }
    }
    void LangCheckFn()
    {
        switch (langcheck)
        {
            case 1:
                fullText = WordKor(txtCheck);
                break;
            case 2:
                fullText = WordJp(txtCheck);
                break;
            case 3:
                fullText = WordEng(txtCheck);
                break;
        }
    }
    /// <summary>
    /// Same strings as OutroCtrl's word methods; only 1 has text, and any other number returns
    /// empty.
    /// </summary>
    public string WordKor(int num)
    {
        switch (num)
        {
            case 1:
                return "당신은 긴 여정끝에 드디어 친구를 구했습니다. \n당신과 함께한 시간 행복했습니다.";
        }
        return string.Empty;
    }
    public string WordEng(int num)
    {
        switch (num)
        {
            case 1:
                return "You finally found a friend after a long journey. I was happy with you.";
        }
        return string.Empty;
    }
    public string WordJp(int num)
    {
        switch (num)
        {
            case 1:
                return "あなたは長い旅路の末にやっと友達を探しました。 あなたと一緒にした時間幸せでした。";
        }
        return string.Empty;
    }

}
