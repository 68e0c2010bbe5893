/*
 * Supplies the objective line for each of 27 numbered missions in English, Korean and Japanese.
 * Each of the three methods maps the same mission number to its own string through a switch, so
 * number n names the same planet and step in every language. Numbers 1 to 12 form four planets of
 * three steps each, and 13 to 27 form three planets of five steps each; the last step of every
 * planet is its boss fight. Any number outside 1 to 27 yields an empty string rather than an
 * error, so callers get blank text for unknown input.
 */
using UnityEngine;

public class MissionTxt : MonoBehaviour
{
    /// <summary>
    /// Static, so a single reference is shared across all instances and callers.
    /// </summary>
    public static MissionTxt current;


    /// <summary>
    /// English objective for a mission number. The fraction at the end of each string is the step
    /// within its planet over that planet's step count; for example, 15 is the third of five steps
    /// on F.P #814, giving (3/5).
    /// </summary>
    public string MissionEng(int num)
    {
        // Cases must stay numbered the same as in MissionKor and MissionJp, because callers choose
        // a method by language but pass one shared mission number.
        switch (num)
        {
            case 1:
                return "Mission 1 : F.P #81 Capture an enemy camp! (1/3)";
            case 2:
                return "Mission 2 : F.P #81 Capture an enemy camp! (2/3)";
            case 3:
                return "Final! F.P #81 Destroy the Boss! (3/3)";
            case 4:
                return "Mission 1 : F.P #95 Capture an enemy camp! (1/3)";
            case 5:
                return "Mission 2 : F.P #95 Capture an enemy camp! (2/3)";
            case 6:
                return "Final! F.P #95 Destroy the Boss! (3/3)";
            case 7:
                return "Mission 1 : F.P #319 Capture an enemy camp! (1/3)";
            case 8:
                return "Mission 2 : F.P #319 Capture an enemy camp! (2/3)";
            case 9:
                return "Final! F.P #319 Destroy the Boss! (3/3)";
            case 10:
                return "Mission 1 : F.P #218 Capture an enemy camp! (1/3)";
            case 11:
                return "Mission 2 : F.P #218 Capture an enemy camp! (2/3)";
            case 12:
                return "Final! F.P #218 Destroy the Boss! (3/3)";
            // From 13 onward each planet has five steps, so a planet's boss case sits four numbers
            // after its first mission: 13 through 17, 18 through 22 and 23 through 27.
            case 13:
                return "Mission 1 : F.P #814 Capture an enemy camp! (1/5)";
            case 14:
                return "Mission 2 : F.P #814 Capture an enemy camp! (2/5)";
            case 15:
                return "Mission 3 : F.P #814 Capture an enemy camp! (3/5)";
            case 16:
                return "Mission 4 : F.P #814 Capture an enemy camp! (4/5)";
            case 17:
                return "Final! F.P #814 Destroy the Boss! (5/5)";
            case 18:
                return "Mission 1 : F.P #1213 Capture an enemy camp! (1/5)";
            case 19:
                return "Mission 2 : F.P #1213 Capture an enemy camp! (2/5)";
            case 20:
                return "Mission 3 : F.P #1213 Capture an enemy camp! (3/5)";
            case 21:
                return "Mission 4 : F.P #1213 Capture an enemy camp! (4/5)";
            case 22:
                return "Final! F.P #1213 Destroy the Boss! (5/5)";
            case 23:
                return "Mission 1 : F.P #9999 Capture an enemy camp! (1/5)";
            case 24:
                return "Mission 2 : F.P #9999 Capture an enemy camp! (2/5)";
            case 25:
                return "Mission 3 : F.P #9999 Capture an enemy camp! (3/5)";
            case 26:
                return "Mission 4 : F.P #9999 Capture an enemy camp! (4/5)";
            // 27 is the highest number any of the three methods handles, and its text opens
            // differently from the other boss lines.
            case 27:
                return "The last war! F.P #9999 Destroy the Boss! (5/5)";
        }
        // Reached for 0, negative numbers or anything above 27.
        return string.Empty;
    }
    /// <summary>
    /// Korean objective for the same mission numbers; as in MissionEng, the boss steps 3, 6, 9, 12,
    /// 17, 22 and 27 carry no mission counter prefix.
    /// </summary>
    public string MissionKor(int num)
    {
        switch (num)
        {
            case 1:
                return "미션 1 : F.P #81 행성으로 진격하라! (1/3)";
            case 2:
                return "미션 2 : F.P #81 행성으로 진격하라! (2/3)";
            case 3:
                return "F.P #81 행성의 보스를 파괴하라! (3/3)";
            case 4:
                return "미션 1 : F.P #95 행성으로 진격하라! (1/3)";
            case 5:
                return "미션 2 : F.P #95 행성으로 진격하라! (2/3)";
            case 6:
                return "F.P #95 행성의 보스를 파괴하라! (3/3)";
            case 7:
                return "미션 1 : F.P #319 행성으로 진격하라! (1/3)";
            case 8:
                return "미션 2 : F.P #319 행성으로 진격하라! (2/3)";
            case 9:
                return "F.P #319 행성의 보스를 파괴하라! (3/3)";
            case 10:
                return "미션 1 : F.P #218 행성으로 진격하라! (1/3)";
            case 11:
                return "미션 2 : F.P #218 행성으로 진격하라! (2/3)";
            case 12:
                return "F.P #218 행성의 보스를 파괴하라! (3/3)";
            case 13:
                return "미션 1 : F.P #814 행성으로 진격하라! (1/5)";
            case 14:
                return "미션 2 : F.P #814 행성으로 진격하라! (2/5)";
            case 15:
                return "미션 3 : F.P #814 행성으로 진격하라! (3/5)";
            case 16:
                return "미션 4 : F.P #814 행성으로 진격하라! (4/5)";
            case 17:
                return "F.P #814 행성의 보스를 파괴하라! (5/5)";
            case 18:
                return "미션 1 : F.P #1213 행성으로 진격하라! (1/5)";
            case 19:
                return "미션 2 : F.P #1213 행성으로 진격하라! (2/5)";
            case 20:
                return "미션 3 : F.P #1213 행성으로 진격하라! (3/5)";
            case 21:
                return "미션 4 : F.P #1213 행성으로 진격하라! (4/5)";
            case 22:
                return "F.P #1213 행성의 보스를 파괴하라! (5/5)";
            case 23:
                return "미션 1 : F.P #9999 행성으로 진격하라! (1/5)";
            case 24:
                return "미션 2 : F.P #9999 행성으로 진격하라! (2/5)";
            case 25:
                return "미션 3 : F.P #9999 행성으로 진격하라! (3/5)";
            case 26:
                return "미션 4 : F.P #9999 행성으로 진격하라! (4/5)";
            case 27:
                return "마지막 전쟁! F.P #9999 행성의 보스를 파괴하라! (5/5)";
        }
        // Empty for any number outside 1 to 27, matching MissionEng.
        return string.Empty;
    }
    /// <summary>
    /// Japanese objective with the same numbering and step fractions as the other two methods; for
    /// example, 8 is the second of three steps on F.P #319.
    /// </summary>
    public string MissionJp(int num)
    {
        switch (num)
        {
            case 1:
                return "任務 1 : F.P #81 惑星に進撃せよ! (1/3)";
            case 2:
                return "任務 2 : F.P #81 惑星に進撃せよ! (2/3)";
            case 3:
                return "F.P #81 惑星のボスを破壊せよ! (3/3)";
            case 4:
                return "任務 1 : F.P #95 惑星に進撃せよ! (1/3)";
            case 5:
                return "任務 2 : F.P #95 惑星に進撃せよ! (2/3)";
            case 6:
                return "F.P #95 惑星のボスを破壊せよ! (3/3)";
            case 7:
                return "任務 1 : F.P #319 惑星に進撃せよ! (1/3)";
            case 8:
                return "任務 2 : F.P #319 惑星に進撃せよ! (2/3)";
            case 9:
                return "F.P #319 惑星のボスを破壊せよ! (3/3)";
            case 10:
                return "任務 1 : F.P #218 惑星に進撃せよ! (1/3)";
            case 11:
                return "任務 2 : F.P #218 惑星に進撃せよ! (2/3)";
            case 12:
                return "F.P #218 惑星のボスを破壊せよ! (3/3)";
            case 13:
                return "任務 1 : F.P #814 惑星に進撃せよ! (1/5)";
            case 14:
                return "任務 2 : F.P #814 惑星に進撃せよ! (2/5)";
            case 15:
                return "任務 3 : F.P #814 惑星に進撃せよ! (3/5)";
            case 16:
                return "任務 4 : F.P #814 惑星に進撃せよ! (4/5)";
            case 17:
                return "F.P #814 惑星のボスを破壊せよ! (5/5)";
            case 18:
                return "任務 1 : F.P #1213 惑星に進撃せよ! (1/5)";
            case 19:
                return "任務 2 : F.P #1213 惑星に進撃せよ! (2/5)";
            case 20:
                return "任務 3 : F.P #1213 惑星に進撃せよ! (3/5)";
            case 21:
                return "任務 4 : F.P #1213 惑星に進撃せよ! (4/5)";
            case 22:
                return "F.P #1213 惑星のボスを破壊せよ! (5/5)";
            case 23:
                return "任務 1 : F.P #9999 惑星に進撃せよ! (1/5)";
            case 24:
                return "任務 2 : F.P #9999 惑星に進撃せよ! (2/5)";
            case 25:
                return "任務 3 : F.P #9999 惑星に進撃せよ! (3/5)";
            case 26:
                return "任務 4 : F.P #9999 惑星に進撃せよ! (4/5)";
            case 27:
                return "最後の戦争! F.P #9999 惑星のボスを破壊せよ! (5/5)";
        }
        // Same empty fallback as the other two methods.
        return string.Empty;
    }
   
}
