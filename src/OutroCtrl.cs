/*
 * Plays the ending scene: it picks a language from the device setting, reveals the sc1 object
 * after two seconds, types the ending line into endingTxt one character at a time, and finally
 * shows the start button. Start launches S1Ani, which starts DelayCheck partway through;
 * DelayCheck fills fullText through LangCheckFn and then starts ShowText.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class OutroCtrl : MonoBehaviour {
    public Text endingTxt;
    public int langNum;
    private int langcheck;
    public string fullText;
    private string currentText = string.Empty;
    public float delay = 0.1f;
    public GameObject sc1;
    public GameObject startBtn;
    /// <summary>
    /// Selects the text entry. Only 1 has a string in WordKor, WordEng and WordJp, so any other
    /// value gives empty text.
    /// </summary>
    public int txtCheck = 1;
    // Use this for initialization
    void Start() {
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            langNum = 1;
            Debug.Log("This system is in Korean. " + langNum);
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            langNum = 2;
            Debug.Log("This system is in Japanese." + langNum);
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            langNum = 3;
            Debug.Log("This system is in English." + langNum);
        }
        else
        {
            // Any other system language falls back to English.
            langNum = 3;
        }
        langcheck = langNum;
        startBtn.SetActive(false);
        StartCoroutine(S1Ani());
    }
    IEnumerator S1Ani()
    {
        yield return new WaitForSeconds(2.0f);
        sc1.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        // This coroutine is not yielded, so the typing runs alongside the next wait: typing begins
        // six seconds after Start and the button shows at twelve seconds, whether or not typing
        // has finished.
        StartCoroutine(DelayCheck());
        yield return new WaitForSeconds(8.0f);
        startBtn.SetActive(true);

    }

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
    IEnumerator DelayCheck()
    {
        LangCheckFn();
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(ShowText());
    }
    IEnumerator ShowText()
    {
        // Runs Length + 1 steps, from an empty prefix up to the whole string, so the first frame
        // shows nothing; empty text gives a single blank step.
        for (int i = 0; i <= fullText.Length; i++)
        {
            currentText = fullText.Substring(0, i);
            endingTxt.text = currentText;
            yield return new WaitForSeconds(delay);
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
  

}
