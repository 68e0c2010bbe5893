/*
 * Runs a four-screen intro and supplies its story text. Awake keeps a single instance in the
 * static current and picks langNum from the system language. Start resets sNum and hides the start
 * button. SChange reads sNum, which this class only ever resets to 0, and starts a timed coroutine
 * that fades and swaps the screen objects sc1 to sc4. WordKor, WordEng and WordJp return the
 * matching story line for indexes 1 to 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroCtrl : MonoBehaviour
{
    /// <summary>
    /// Static reference that gives other code access to the one kept instance.
    /// </summary>
    public static IntroCtrl current;

    public int langNum;
    public string typetxt;
    public int sNum;

    public GameObject sc1;
    public GameObject sc2;
    public GameObject sc3;
    public GameObject sc4;
    public GameObject fadeOut;
    public GameObject fadeIn;
    public GameObject startBtn;

    private void Awake()
    {
        if (current == null)
        {
            current = this;
        }
        else
        {
            // Destroy only takes effect at the end of the frame, so a duplicate still runs the
            // language check below.
            Destroy(gameObject);
        }

        // langNum 1 is Korean, 2 Japanese and 3 English; any other language falls back to 3.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            langNum = 1;
            Debug.Log("This system is in Korean. " + langNum);
        }
        else if (Application.systemLanguage == SystemLanguage.English)
        {
            langNum = 3;
            Debug.Log("This system is in English." + langNum);
        }
        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            langNum = 2;
            Debug.Log("This system is in Japanese." + langNum);
        }
        else
        {
            langNum = 3;
        }
    }
    void Start()
    {
        sNum = 0;
        startBtn.SetActive(false);
    }

    public void SChange()
    {
        Debug.Log("sNum : "+ sNum);
        // Only values 1 to 3 start a coroutine; 0, 4 and any other value do nothing.
        switch (sNum)
        {
            case 1:
                StartCoroutine(S1Ani());
                break;

            case 2:
                StartCoroutine(S2Ani());
                break;

            case 3:
                StartCoroutine(S3Ani());
                break;

            case 4:
                break;                            
        }
    }


    /// <summary>
    /// The first 2 seconds show sc1 alone, then fadeOut covers it for 1.5 seconds while it is
    /// swapped for sc2, so the step takes 3.5 seconds in total.
    /// </summary>
    IEnumerator S1Ani()
    {
        yield return new WaitForSeconds(2);

        fadeOut.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        sc1.SetActive(false);
        fadeOut.SetActive(false);

        sc2.SetActive(true);
    }

    /// <summary>
    /// Adds sc3 on top of sc2 after 2 seconds, with no fade.
    /// </summary>
    IEnumerator S2Ani()
    {
        yield return new WaitForSeconds(2);

        sc3.SetActive(true);
    }

    /// <summary>
    /// Clears both sc2 and sc3 behind a 1.5 second fade, then shows sc4 with fadeIn and enables the
    /// start button that Start hid; fadeIn is left active.
    /// </summary>
    IEnumerator S3Ani()
    {
        yield return new WaitForSeconds(2);

        fadeOut.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        

        fadeOut.SetActive(false);
        sc2.SetActive(false);
        sc3.SetActive(false);

        fadeIn.SetActive(true);
        sc4.SetActive(true);
        startBtn.SetActive(true);
    }

    /// <summary>
    /// Returns the Korean line for num 1 to 4 and an empty string for any other value; all three
    /// Word methods use the same numbering.
    /// </summary>
    public string WordKor(int num)
    {
        switch (num) {
            case 1:
                return "어느날 M9 Company 소속의 탐사팀 \n브릿 박사가 외계 생명체에 납치 당했다..";
            case 2:
                return "M9 Company는 브릿 박사를 구하기 위한 팀을 만들었다..";
            case 3:
                return "브릿 박사의 친구인 당신은 \n용병으로 팀에 합류한다..";
            case 4:
                return "외계 생명체는 7개의 행성을 가지고 있고, \n그곳을 다 점령해야 브릿 박사를 구할 수 있다..";
            default:
                return string.Empty;
        }
    }
    public string WordEng(int num)
    {
        switch (num)
        {
            case 1:
                return "One day, Dr. Britt, an exploration team \nof the M9 Company, \nwas kidnapped by an alien creature..";
            case 2:
                return "The M9 Company formed a team to save Dr. Brit..";
            case 3:
                return "As a friend of Dr. Brit, \nyou join the team as a mercenary..";
            case 4:
                return "Extraterrestrial life has seven planets \nand must occupy them in order to save Dr. Brit..";
            default:
                return string.Empty;
        }
    }
    public string WordJp(int num)
    {
        switch (num)
        {
            case 1:
                return "ある日、M9 Company所属の探査\nチームブリット博士が\n外界の生命体に拉致された..";
            case 2:
                return "M9 Companyはブリット博士を救うためのチームを\n作った..";
            case 3:
                return "ブリット博士の友人であるあなたは\n傭兵としてチームに合流する..";
            case 4:
                return "外界の生命体は7つの惑星を持っていて、\nそこを占領してこそ、ブリット博士を救うことができる..";
            default:
                return string.Empty;
        }
    }
}
