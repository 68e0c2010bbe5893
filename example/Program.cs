/*
 * Runs one scene chosen by the first argument and prints, with timestamps, what its scripts log
 * and how watched objects change. Console.Out is sent into a StringWriter so that everything the
 * scripts write is caught. Frame then steps the host, drains that text and prints it on the real
 * console. Each scene routine loads its scene through Scenes, steps frames until it ends or a time
 * cap is hit, and prints when panels, buttons, labels or objects change. The exit code is 2 for
 * bad arguments, 1 if the host recorded errors, and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds one of the game's scenes, runs it on the stand-in for Unity, and prints what
/// the game does, learnt by watching the scene and its log.
/// </summary>
public static class Program
{
    /// <summary>
    /// This initializer runs before Main redirects Console.Out, so it holds the real console and
    /// Say keeps printing there after the switch.
    /// </summary>
    static readonly TextWriter stdout = Console.Out;
    /// <summary>
    /// Collects everything written to Console once Main has redirected output; Frame empties it
    /// after every step.
    /// </summary>
    static readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Counts per clip name, filled only when Frame runs with quietSounds (the stage scene), and
    /// printed once when the stage ends.
    /// </summary>
    static readonly Dictionary<string, int> sounds = new Dictionary<string, int>();

    /// <summary>
    /// The time is right-aligned in six places with two decimals, so 1.5 prints as "[  1.50s]"; the
    /// invariant culture keeps the decimal point a dot.
    /// </summary>
    static void Say(string line) => stdout.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,6:F2}s] {1}", Host.time, line));

    /// <summary>Steps one frame and prints what the scripts logged in it; sounds are counted when quiet.</summary>
    static void Frame(bool quietSounds = false)
    {
        Host.Step();
        // Removing empty entries drops blank lines, and the TrimEnd below removes the carriage
        // return that CRLF line endings leave behind.
        string[] lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Clearing the buffer after reading it means each frame prints only the lines written
        // during that step.
        log.GetStringBuilder().Clear();
        foreach (string line in lines.Select(l => l.TrimEnd('\r')))
        {
            if (quietSounds && line.StartsWith("[sound] "))
            {
                // Eight characters is the length of "[sound] ", so a line such as "[sound]
                // explosion ..." counts under "explosion", the first word after the prefix.
                string clip = line.Substring(8).Split(' ')[0];
                // GetValueOrDefault gives 0 for a clip not seen before, so its first play stores
                // 1.
                sounds[clip] = sounds.GetValueOrDefault(clip) + 1;
            }
            else Say("log: " + line);
        }
    }

    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            // This goes to the error stream, which is never redirected, and exit code 2 marks a
            // usage error.
            Console.Error.WriteLine("usage: SCENE [ARGS]: intro | base CLICK... | stage LEVEL [SECONDS] | outro | touch X,Y...");
            return 2;
        }
        // From here on, the scripts' Console output goes into log and only reaches the screen
        // through Frame.
        Console.SetOut(log);
        try
        {
            switch (args[0])
            {
                case "intro": Intro(); break;
                case "base": Base(args.Skip(1).ToArray()); break;
                // If no level is given, S_lv1_0 is used; if no time is given, the stage runs for
                // 60 seconds. The time is parsed with a dot as the decimal point.
                case "stage": Stage(args.ElementAtOrDefault(1) ?? "S_lv1_0", args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 60); break;
                case "outro": Outro(); break;
                case "touch": Touch(args.Skip(1).ToArray()); break;
                // Unknown scene names end up in the catch below, as does the ArgumentException
                // that Scenes throws for an unknown level or field name.
                default: throw new ArgumentException("unknown scene " + args[0]);
            }
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        // Host.errors is read only after the scene has run, so errors from any frame turn the exit
        // code into 1.
        return Host.errors.Count == 0 ? 0 : 1;
    }

    static void Intro()
    {
        Scenes.Intro();
        // IntroCtrl.current is read right after loading, with no frame stepped first, so it has to
        // be set while the scene is being built.
        IntroCtrl intro = IntroCtrl.current;
        GameObject[] panels = { intro.sc1, intro.sc2, intro.sc3, intro.sc4 };
        // Scenes.Intro puts each panel's line object, with its Text and TypeWriterEffect, as the
        // panel's first child.
        TypeWriterEffect[] lines = panels.Select(p => p.transform.GetChild(0).GetComponent<TypeWriterEffect>()).ToArray();
        bool[] shown = new bool[4], typed = new bool[4];
        bool pressed = false;
        Say("intro, language code " + intro.langNum);
        // The loop ends when the start button is showing and the fourth line has finished typing,
        // or after 120 seconds at most.
        while (Host.time < 120 && !(intro.startBtn.activeSelf && typed[3]))
        {
            Frame();
            for (int i = 0; i < 4; i++)
            {
                // Prints only when a panel's state changes, because shown keeps the state from the
                // previous frame.
                if (panels[i].activeSelf != shown[i]) Say("panel sc" + (i + 1) + (panels[i].activeSelf ? " shown" : " hidden"));
                shown[i] = panels[i].activeSelf;
                string text = lines[i].GetComponent<Text>().text;
                // A line counts as typed once its Text equals the full text. The length check
                // stops an empty text from counting at once. typed makes sure each line is printed
                // only once.
                if (!typed[i] && text.Length > 0 && text == lines[i].fullText)
                {
                    typed[i] = true;
                    Say("line " + (i + 1) + ": " + text.Replace("\n", " "));
                }
            }
            // The button is pressed only once; pressed stops the message from being sent again on
            // later frames.
            if (intro.startBtn.activeSelf && !pressed)
            {
                pressed = true;
                Say("start button shown; pressed");
                intro.startBtn.SendMessage("introSndBtn");
            }
        }
    }

    static void Base(string[] clicks)
    {
        Scenes.Base();
        Frame();
        Say("base loaded from " + Application.persistentDataPath);
        PrintBase();
        foreach (string click in clicks)
        {
            // Click names that begin with "btn" are messages for the weapon shop; all other names
            // go to the audio controller.
            GameObject target = click.StartsWith("btn") ? WeaponCtrl.current.gameObject : AudioCtrl.current.gameObject;
            Say("click " + click);
            target.SendMessage(click);
            Frame();
            PrintBase();
        }
        while (Host.time < 2 + (clicks.Length + 1) * Host.frameTime) Frame();
        Say("two seconds later");
        PrintBase();
    }

    static void PrintBase()
    {
        GameManager gm = GameManager.current;
        WeaponCtrl shop = WeaponCtrl.current;
        AudioCtrl audio = AudioCtrl.current;
        // Each shop line shows the level and price labels that GameManager holds, together with
        // the alpha of that item's CanvasGroup on the shop.
        stdout.WriteLine("  coins " + gm.coin_Value.text + ", lives " + gm.life_Value.text
            + " | power " + gm.po_lv.text + " for " + gm.po_coin.text + " (alpha " + shop.canvasPower.alpha + ")"
            + " | shield " + gm.sh_lv.text + " for " + gm.sh_coin.text + " (alpha " + shop.canvasShield.alpha + ")"
            + " | magnet " + gm.ma_lv.text + " for " + gm.ma_coin.text + " (alpha " + shop.canvasMagnet.alpha + ")"
            + " | life (alpha " + shop.canvasLife.alpha + ")");
        stdout.WriteLine("  effect sounds " + (gm.effSound ? "on" : "off") + " (checkmarks " + Marks(audio.effCheckOn, audio.effCheckOff) + ", " + Marks(audio.effCheckOn2, audio.effCheckOff2) + ")"
            + " | music " + (gm.BackSound ? "on" : "off") + " (checkmarks " + Marks(audio.backCheckOn, audio.backCheckOff) + ", " + Marks(audio.backCheckOn2, audio.backCheckOff2) + ")"
            + " | playing: BGMusic " + (audio.BGMusic.activeSelf ? "yes" : "no") + ", BGMusic2 " + (audio.BGMusic2.activeSelf ? "yes" : "no"));
    }

    /// <summary>
    /// Shows which of a checkmark's two objects is active: "on/-" means only the on mark is
    /// showing, and "-/off" means only the off mark is.
    /// </summary>
    static string Marks(GameObject on, GameObject off) => (on.activeSelf ? "on" : "-") + "/" + (off.activeSelf ? "off" : "-");

    static void Stage(string level, float seconds)
    {
        Scenes.Stage(level);
        // A snapshot of the objects present right after loading; only objects created later are
        // reported as arriving.
        HashSet<GameObject> scene = new HashSet<GameObject>(Host.Objects());
        HashSet<GameObject> seen = new HashSet<GameObject>();
        // hull is used on every frame below, so the scene must contain a HullShip; Scenes.Stage
        // adds one to the player.
        HullShip hull = UnityEngine.Object.FindObjectOfType<HullShip>();
        GameObject finalBoss = scene.FirstOrDefault(g => g.name.StartsWith("FinalBoss"));
        float shield = -1;
        bool bossShown = false;
        Say("stage " + level + " for " + seconds + " s");
        // The small margin keeps a frame time that adds up to just under the limit from running
        // one frame more.
        while (Host.time < seconds - 1e-3)
        {
            Frame(quietSounds: true);
            // Only new root objects are reported; children come and go with their parents and are
            // never listed on their own.
            foreach (GameObject g in Host.Objects().Where(g => g.transform.parent == null && !scene.Contains(g) && !seen.Contains(g)))
            {
                seen.Add(g);
                if (!Pooled(g)) Say("in: " + g.name + " at " + g.transform.position);
            }
            // Entries that now compare equal to null have gone from the scene. ToArray copies them
            // first so the set can be changed inside the loop.
            foreach (GameObject g in seen.Where(g => g == null).ToArray())
            {
                seen.Remove(g);
                if (!Pooled(g)) Say("out: " + g.name);
            }
            // Starting at -1 makes the first frame print the shield, unless the slider itself
            // holds -1. After that, a line is printed only when the value changes.
            if (hull.shield.value != shield) Say("shield " + hull.shield.value + " of " + hull.shield.maxValue);
            shield = hull.shield.value;
            // Printed only on the frame when the boss turns active; bossShown keeps the state from
            // the previous frame.
            if (finalBoss != null && finalBoss.activeSelf && !bossShown) Say("the final boss comes in: " + finalBoss.name);
            bossShown = finalBoss != null && finalBoss.activeSelf;
            // A game over ends the run early, because nothing further happens until the dialog is
            // answered.
            if (GameManager.current.gameOver.activeSelf)
            {
                Say("the ship is lost: the game-over dialog shows, and the game waits on it");
                break;
            }
        }
        stdout.WriteLine("On the field at the end:");
        // Only objects still active in the hierarchy are counted, grouped by name and sorted so
        // the list comes out in the same order every time.
        foreach (IGrouping<string, GameObject> kind in seen.Where(g => g.activeInHierarchy).GroupBy(g => g.name).OrderBy(k => k.Key))
        {
            stdout.WriteLine("  " + kind.Count() + " x " + kind.Key);
        }
        stdout.WriteLine("Sounds played: " + string.Join(", ", sounds.Select(s => s.Key + " x" + s.Value)));
    }

    /// <summary>
    /// Bullets, explosions and coins come and go too often to list, so they are left out of the in
    /// and out lines. "Bullet" anywhere in the name covers the enemy, player and boss bullet
    /// prefabs.
    /// </summary>
    static bool Pooled(GameObject g) => g.name.Contains("Bullet") || g.name.StartsWith("Explosion") || g.name.StartsWith("SilverCoin");

    static void Outro()
    {
        Scenes.Outro();
        OutroCtrl outro = UnityEngine.Object.FindObjectOfType<OutroCtrl>();
        bool panel = false, button = false;
        while (Host.time < 60 && !(button && outro.fullText.Length > 0 && outro.endingTxt.text == outro.fullText))
        {
            Frame();
            if (outro.sc1.activeSelf && !panel) Say("panel sc1 shown");
            panel = outro.sc1.activeSelf;
            if (outro.startBtn.activeSelf && !button) Say("start button shown; typed so far: " + outro.endingTxt.text);
            button = outro.startBtn.activeSelf;
        }
        Say("ending: " + outro.endingTxt.text);
    }

    static void Touch(string[] points)
    {
        Scenes.Touch();
        InfoTouches info = UnityEngine.Object.FindObjectOfType<InfoTouches>();
        JoysticCtrl joystick = UnityEngine.Object.FindObjectOfType<JoysticCtrl>();
        Frame();
        foreach (string point in points)
        {
            string[] xy = point.Split(',');
            // Each argument is "X,Y" in screen units, parsed with a dot as the decimal point; a
            // point without a comma fails at xy[1].
            Vector2 at = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
            Say("press at " + at);
            Host.PointerDown(at);
            // Two frames pass between the press and the readout, then one more after the release
            // before the next point.
            Frame();
            Frame();
            Say(info.leftText.text.Replace("\n", " ") + " | " + info.rightText.text.Replace("\n", " ") + " | joystick at " + joystick.joystic.position);
            Host.PointerUp();
            Frame();
        }
    }
}
