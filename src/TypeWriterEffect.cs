/*
 * Types an intro line onto this object's Text component and, once the line is complete, advances
 * the intro scene. Start reads the language from IntroCtrl.current. DelayCheck then fetches the
 * matching line from IntroCtrl, waits two seconds and starts ShowText.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TypeWriterEffect : MonoBehaviour {

    public int txtCheck;
    private int langcheck;
    public string fullText;
    private string currentText = string.Empty;
    public float delay = 0.1f;
    // Use this for initialization
    void Start () {
        langcheck = IntroCtrl.current.langNum;
        StartCoroutine(DelayCheck());
    }
    void LangCheckFn()
    {
        switch (langcheck)
        {
            case 1:
                fullText = IntroCtrl.current.WordKor(txtCheck);
                break;
            case 2:
                fullText = IntroCtrl.current.WordJp(txtCheck);
                break;
            case 3:
                fullText = IntroCtrl.current.WordEng(txtCheck);
                break;
        }
    }
    IEnumerator DelayCheck()
    {
        LangCheckFn();
        yield return new WaitForSeconds(2.0f);
        StartCoroutine(ShowText());
    }
    IEnumerator ShowText()
    {
        // Shows 1 to Length characters and never an empty prefix; if fullText is empty the loop
        // never runs and sNum is not advanced.
        for (int i = 0; i < fullText.Length; i++)
        {
            currentText = fullText.Substring(0, i + 1);
            this.GetComponent<Text>().text = currentText;
            // The scene advance fires on the last step, once the whole line shows, before its
            // delay.
            if (i == fullText.Length -1)
            {
                IntroCtrl.current.sNum++;
                IntroCtrl.current.SChange();
            }
            yield return new WaitForSeconds(delay);
        }
        
    }
	
	
}
