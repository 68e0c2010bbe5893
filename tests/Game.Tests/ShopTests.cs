/*
 * Runs the base scene and checks the weapon shop's prices, levels and button fading, the saved
 * game, the language chosen for a new game, the sound toggles and which effect sounds reach the
 * log. Base starts each test fresh, loads the base scene, steps one frame so its GameManager
 * exists, and then sets the coin count directly. Reloading the base scene builds a new
 * GameManager, which is how the tests check what was saved. Purchases and toggles are sent as
 * messages with the buttons' handler names, and sounds are checked through the "[sound]" lines in
 * the captured log.
 */
using UnityEngine;
using Xunit;

/// <summary>The base: the weapon shop, the saved game, the sound settings and the effect sounds.</summary>
public class ShopTests
{
    static GameManager Gm => GameManager.current;
    static GameObject Shop => WeaponCtrl.current.gameObject;

    static void Base(float coins)
    {
        Play.Fresh();
        Scenes.Base();
        Host.Step();
        // Set after the first frame so the coin count set here is the one the shop sees, whatever
        // the scene loaded at start.
        Gm.data.coin_Value = coins;
    }

    [Fact]
    public void SavedGame_PowerBoughtInTheShopIsLoadedByTheNextGameManager()
    {
        Base(1000);
        Shop.SendMessage("btnPower");

        // A new base scene loads the game saved by the purchase, so these checks read it from the
        // save: 1000 - 400 = 600 coins and a next power price of 400 × 1.2 = 480.
        Scenes.Base();
        Host.Step();

        Assert.Equal(1, Gm.data.po_lv);
        Assert.Equal(600, Gm.data.coin_Value);
        Assert.Equal(480, Gm.data.poCoinMax);
        Assert.Equal("1/100", Gm.po_lv.text);
        Assert.Equal("480", Gm.po_coin.text);
        Assert.Equal("600", Gm.coin_Value.text);
    }

    [Fact]
    public void SavedGame_ANewGameStartsFromTheDefaultsInTheSystemLanguage()
    {
        Play.Fresh("ko_KR.UTF-8");
        Scenes.Base();
        Host.Step();

        // Under a Korean LANG a new save gets langNum 1 and the default values: shield 3, magnet
        // level 0 of 40, shield price 400.
        Assert.Equal(1, Gm.data.langNum);
        Assert.Equal(3, Gm.data.sh_value);
        Assert.Equal("3", Gm.life_Value.text);
        Assert.Equal("0/40", Gm.ma_lv.text);
        Assert.Equal("400", Gm.sh_coin.text);
        Assert.Equal("12,345,678", Gm.GetThousandCommaText(12345678));
    }

    [Fact]
    public void WeaponShop_BuyingSpendsCoinsRaisesLevelsAndRefreshesTheShop()
    {
        // 6000 coins pay for a shield (400), a magnet level (400) and a life (5000), leaving the
        // 200 checked below.
        Base(6000);
        Shop.SendMessage("btnShield");
        Shop.SendMessage("btnMagnet");
        Shop.SendMessage("btnLife");

        Assert.Equal(4, Gm.data.sh_value);
        // One magnet level adds 0.1 to the magnet value.
        Assert.Equal(1.1f, Gm.data.ma_value, 4);
        Assert.Equal(4, Gm.data.life_Value);
        Assert.Equal("200", Gm.coin_Value.text);
        Assert.Equal("1/100", Gm.sh_lv.text);
        Assert.Equal("1/40", Gm.ma_lv.text);
        Assert.Equal("480", Gm.ma_coin.text);
        Assert.Equal("4", Gm.life_Value.text);
        // With 200 coins the shield can no longer be bought, and its button is faded to an alpha
        // of 0.6.
        Assert.Equal(0.6f, WeaponCtrl.current.canvasShield.alpha);
        Assert.Contains("[sound] buttonSound", Play.Log.ToString());
    }

    [Fact]
    public void WeaponShop_PowerNeedsMoreThanItsPriceWhileALifeTakesExactly5000()
    {
        Base(400);
        // 400 coins equal the power price, which is not enough: the level stays 0 and the button
        // stays faded.
        Shop.SendMessage("btnPower");
        Assert.Equal(0, Gm.data.po_lv);
        Assert.Equal(0.6f, WeaponCtrl.current.canvasPower.alpha);

        Gm.data.coin_Value = 5000;
        // Recomputes the button alphas after the coins were set directly; with exactly 5000 the
        // life button is at full alpha and the purchase leaves 0 coins.
        WeaponCtrl.current.canvasAlphaFn();
        Assert.Equal(1f, WeaponCtrl.current.canvasLife.alpha);
        Shop.SendMessage("btnLife");
        Assert.Equal(4, Gm.data.life_Value);
        Assert.Equal(0, Gm.data.coin_Value);
    }

    [Fact]
    public void WeaponShop_PriceGrowsByCoinLateBelow500ThenStaysAt600()
    {
        Base(100000);
        int[] prices = new int[4];
        for (int i = 0; i < 4; i++)
        {
            Shop.SendMessage("btnPower");
            prices[i] = Gm.data.poCoinMax;
        }
        // Each price is 1.2 times the last until it would pass 600: 400 × 1.2 = 480, 480 × 1.2 =
        // 576, and 576 × 1.2 = 691.2 becomes 600.
        Assert.Equal(new[] { 480, 576, 600, 600 }, prices);
        Assert.Equal(100000 - 400 - 480 - 576 - 600, Gm.data.coin_Value);
    }

    [Fact]
    public void WeaponShop_LevelsStopAtTheirCaps()
    {
        Base(100000);
        Gm.data.po_lv = 99;
        Gm.data.ma_lv = 39;
        // Each level gets one buy more than it needs to reach its cap, so the second buy must do
        // nothing.
        Shop.SendMessage("btnPower");
        Shop.SendMessage("btnPower");
        Shop.SendMessage("btnMagnet");
        Shop.SendMessage("btnMagnet");

        Assert.Equal(100, Gm.data.po_lv);
        Assert.Equal(40, Gm.data.ma_lv);
        // At magnet level 40 the magnet value reaches 5.
        Assert.Equal(5f, Gm.data.ma_value, 4);
        Assert.Equal("40/40", Gm.ma_lv.text);
    }

    [Fact]
    public void SoundSettings_TogglesFlipTheFlagsCheckmarksAndMusicAndAreSaved()
    {
        Base(0);
        // Two seconds are enough for the second music object to be switched on.
        Host.StepSeconds(2);
        AudioCtrl audio = AudioCtrl.current;
        Assert.True(audio.BGMusic2.activeSelf);

        audio.gameObject.SendMessage("checkBackSound");
        audio.gameObject.SendMessage("checkEffSound2");
        Assert.False(audio.BGMusic2.activeSelf);
        Assert.True(audio.backCheckOff.activeSelf);
        Assert.True(audio.backCheckOn2.activeSelf);
        Assert.True(audio.effCheckOff2.activeSelf);
        Assert.True(audio.effCheckOn.activeSelf);

        // Reloading the base scene shows that both sound flags were saved as off and that the
        // check marks match them.
        Scenes.Base();
        Host.Step();
        Assert.False(Gm.BackSound);
        Assert.False(Gm.effSound);
        Assert.True(AudioCtrl.current.backCheckOff2.activeSelf);
        Assert.True(AudioCtrl.current.effCheckOff.activeSelf);
    }

    [Fact]
    public void Music_SwitchedOnAndOffWithinTheDelayStaysOff()
    {
        Base(0);
        GameObject audio = AudioCtrl.current.gameObject;
        // The first two toggles come in the same frame, and the third comes one frame later, all
        // before the two-second delay runs out; after it neither music object may be active.
        audio.SendMessage("checkBackSound2");
        audio.SendMessage("checkBackSound2");
        Host.Step();
        audio.SendMessage("checkBackSound2");
        Host.StepSeconds(2);

        Assert.False(AudioCtrl.current.BGMusic2.activeSelf);
        Assert.False(AudioCtrl.current.BGMusic.activeSelf);
    }

    [Fact]
    public void EffectSounds_PlayOnlyWhileEffectSoundIsOnAndTheStartButtonsAlways()
    {
        Base(0);
        // A start button gets a clip named buttonSnd so its sound can be found in the log.
        StartSnd start = Scenes.Add<StartSnd>(Scenes.Obj("StartButton"), ("buttonSnd", AudioClip.Create("buttonSnd", 1, 1, 44100, false)));
        AudioCtrl.current.FireBullets(new Vector3(1, 2, 0));
        AudioCtrl.current.changeBtn();
        // Effect sound off: the explosion must not be logged, but the start button's sound still
        // is.
        Gm.effSound = false;
        AudioCtrl.current.explosionFn(Vector3.zero);
        start.gameObject.SendMessage("buttonSndBtn");

        string log = Play.Log.ToString();
        Assert.Contains("[sound] playerBullet at (1.00, 2.00, 0.00)", log);
        Assert.Contains("[sound] introBtn at (0.00, 0.00, 0.00)", log);
        Assert.DoesNotContain("explosion", log);
        Assert.Contains("[sound] buttonSnd", log);
    }
}
