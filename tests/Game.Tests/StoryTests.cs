/*
 * Checks the intro and outro stories, the mission titles, the dialog labels and the touch pads by
 * stepping Host's clock and reading the texts and objects on screen. The intro and outro type
 * their story in the language taken from LANG, so tests pick a locale in Play.Fresh and compare
 * against the Word methods for that language. The touch test presses at screen points and reads
 * the offsets shown for each pad and where the joystick ends up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The intro and outro stories, the mission titles, the dialog's labels and the touch controls.</summary>
public class StoryTests
{
    /// <summary>
    /// Each story panel's text is on its first child.
    /// </summary>
    static string Line(GameObject panel) => panel.transform.GetChild(0).GetComponent<Text>().text;

    [Fact]
    public void Intro_TypesEachLineWholeAndMovesThroughThePanelsToTheStartButton()
    {
        Play.Fresh();
        Scenes.Intro();
        IntroCtrl intro = IntroCtrl.current;
        // Two seconds, then 0.1 s for each character of the first English line, plus 0.1 s to
        // spare, so the whole line has been typed.
        Host.StepSeconds(2 + 0.1f * intro.WordEng(1).Length + 0.1f);
        Assert.Equal(intro.WordEng(1), Line(intro.sc1));
        Assert.Equal(1, intro.sNum);
        Assert.False(intro.sc2.activeSelf);

        Host.StepSeconds(3.6f);
        Assert.False(intro.sc1.activeSelf);
        Assert.True(intro.sc2.activeSelf);
        while (!intro.startBtn.activeSelf && Host.time < 60) Host.Step();
        Assert.True(intro.sc4.activeSelf && intro.fadeIn.activeSelf);
        Assert.False(intro.sc2.activeSelf || intro.sc3.activeSelf || intro.fadeOut.activeSelf);
        Assert.Equal(intro.WordEng(3), Line(intro.sc3));

        intro.startBtn.SendMessage("introSndBtn");
        Assert.Contains("[sound] introSnd", Play.Log.ToString());
    }

    [Theory]
    [InlineData("ja_JP.UTF-8", 2)]
    [InlineData("ko_KR.UTF-8", 1)]
    [InlineData("de_DE.UTF-8", 3)]
    public void Intro_TypesTheStoryInTheSystemsLanguage(string lang, int langNum)
    {
        Play.Fresh(lang);
        Scenes.Intro();
        IntroCtrl intro = IntroCtrl.current;
        Host.StepSeconds(12);

        Assert.Equal(langNum, intro.langNum);
        // Indexed by langNum, so slot 0 is unused; German falls back to English, langNum 3.
        string[] lines = { null, intro.WordKor(1), intro.WordJp(1), intro.WordEng(1) };
        Assert.Equal(lines[langNum], Line(intro.sc1));
    }

    [Fact]
    public void Outro_TypesTheEndingInTheSystemsLanguageThenShowsTheStartButton()
    {
        Play.Fresh("ja_JP.UTF-8");
        Scenes.Outro();
        OutroCtrl outro = Object.FindObjectOfType<OutroCtrl>();
        // At 11.9 s the ending is still showing without the button; 0.2 s later, at 12.1 s, the
        // button is shown.
        Host.StepSeconds(11.9f);
        Assert.True(outro.sc1.activeSelf);
        Assert.False(outro.startBtn.activeSelf);
        Host.StepSeconds(0.2f);

        Assert.True(outro.startBtn.activeSelf);
        Assert.Equal(outro.WordJp(1), outro.endingTxt.text);
        Assert.Equal(2, Object.FindObjectOfType<TypeWriterEffectOutro>().langNum2);
        // The Japanese log line is written twice in this run.
        Assert.Equal(2, Play.Log.ToString().Split('\n').Count(l => l.StartsWith("This system is in Japanese.2")));
    }

    [Fact]
    public void MissionTitles_AreNumberedAlikeInEveryLanguage()
    {
        Play.Fresh();
        Host.LoadScene(() => Scenes.Obj("Mission").AddComponent<MissionTxt>());
        MissionTxt titles = Object.FindObjectOfType<MissionTxt>();

        Assert.Equal("Mission 2 : F.P #814 Capture an enemy camp! (2/5)", titles.MissionEng(14));
        Assert.Equal("F.P #95 행성의 보스를 파괴하라! (3/3)", titles.MissionKor(6));
        Assert.Equal("最後の戦争! F.P #9999 惑星のボスを破壊せよ! (5/5)", titles.MissionJp(27));
        // Past the last mission the English title is empty.
        Assert.Equal(string.Empty, titles.MissionEng(28));
    }

    [Theory]
    [InlineData(1, "계속", "무기고")]
    [InlineData(2, "続いて行く", "武器庫")]
    [InlineData(3, "Continue", "WEAPON STORAGE")]
    [InlineData(9, "", "")]
    public void ButtonLabels_FollowTheSavedLanguage(int langNum, string continueLabel, string weaponLabel)
    {
        Play.Fresh();
        Scenes.Base();
        GameManager.current.data.langNum = langNum;
        Host.Step();
        TextCtrl labels = Object.FindObjectOfType<TextCtrl>();

        Assert.Equal(continueLabel, labels.btnContinue.text);
        Assert.Equal(weaponLabel, labels.btnWeapon.text);
    }

    [Fact]
    public void TouchControls_ShowThePadOffsetsAndPutTheJoystickUnderThePress()
    {
        Play.Fresh();
        Scenes.Touch();
        InfoTouches info = Object.FindObjectOfType<InfoTouches>();
        JoysticCtrl joystick = Object.FindObjectOfType<JoysticCtrl>();
        Host.Step();

        // Pressing at this point shows offsets of 0 on the right pad.
        Host.PointerDown(new Vector2(1280 - 200 - 75, 200 + 300));
        Host.Step(2);
        Assert.Equal("Right Touch:\nx: 0\ny: 0", info.rightText.text);
        Host.PointerUp();
        Host.Step();

        // Pressing at (275, 275) shows 0.5 on both axes of the left pad and puts the joystick at
        // (-3.65, -0.85); letting go resets the offsets to 0.
        Host.PointerDown(new Vector2(200 + 75, 200 + 75));
        Host.Step(2);
        Assert.Equal("Left Touch:\nx: 0.5\ny: 0.5", info.leftText.text);
        Assert.Equal(new Vector3(-3.65f, -0.85f, 0), joystick.joystic.position);
        Host.PointerUp();
        Host.Step(2);
        Assert.Equal("Left Touch:\nx: 0\ny: 0", info.leftText.text);

        // A press at (960, 540) puts the joystick at (3.2, 1.8).
        Host.PointerDown(new Vector2(960, 540));
        Host.Step();
        Assert.Equal(new Vector3(3.2f, 1.8f, 0), joystick.joystic.position);
    }
}
