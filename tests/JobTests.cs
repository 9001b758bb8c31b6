/*
 * Runs the example through the Game base class. Each test starts from an empty temporary store and
 * a freshly built scene, sends text commands with Do or a raw Touch, and reads back the last
 * screen by panel and name. It also reads the saved store through PlayerPrefs, or the live statics
 * and components directly. Restart builds the scene again over the same store file, so writing
 * PlayerPrefs and then calling Restart shows how a new start loads what was saved. Tests run one
 * after another because Restart resets state that lives in statics.
 */
using UnityEngine;
using Xunit;

// One test a job of the jobs list, through the example's commands.
public class JobTests : Game
{
    /// <summary>
    /// The store file is deleted before the first build. GetInt gives 0 for a missing key, so
    /// Levels, sound and inertia_1 reading 1, 1 and 15 prove the start wrote them; Coins at 0 would
    /// pass either way.
    /// </summary>
    [Fact]
    public void Start_writes_defaults_and_brings_saved_progress_back()
    {
        Assert.True(Panel("MainMenu_Panel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(15, PlayerPrefs.GetInt("inertia_1"));
        // These writes land in the same temporary file that Restart points PlayerPrefs at again,
        // so the rebuilt scene must start from them instead of the defaults.
        PlayerPrefs.SetInt("Coins", 300);
        PlayerPrefs.SetInt("Levels", 3);
        PlayerPrefs.SetInt("level_sliderValue", 40);
        PlayerPrefs.SetInt("highestScore_free", 77);
        PlayerPrefs.SetInt("music", 0);
        PlayerPrefs.SetInt("inertia_1", 33);
        Restart();
        // The saved values are read from the gameplay panel, which only appears once a mode is
        // chosen. Music saved as 0 must leave the music source off.
        Do("free");
        Assert.Equal(300, ShownInt("GamePlay_Panel", "Coins"));
        Assert.Equal("Level 3", Shown("GamePlay_Panel", "Level"));
        Assert.Equal(40, ShownInt("GamePlay_Panel", "Level_Slider"));
        Assert.Equal(77, ShownInt("GamePlay_Panel", "Best"));
        Assert.StartsWith("audio music: off", Audio("music"));
        // The page reached with one next must show the 33 saved under inertia_1.
        Do("spinner-shop", "next");
        Assert.Equal(33, ShownInt("SpinnerShop_Panel", "Inertia"));
    }

    /// <summary>
    /// Time mode starts the clock at 20. After about 4 seconds of play it must read below 17. The
    /// speed must be a positive whole count per minute; the pattern refuses both 0 and a leading
    /// zero.
    /// </summary>
    [Fact]
    public void Time_spin_counts_down_and_completes_with_a_record()
    {
        Do("time");
        Assert.Equal("20", Shown("GamePlay_Panel", "Time_Left"));
        Do("swipe up", "wait 1", "swipe up", "swipe up", "swipe up", "wait 3");
        Assert.Matches("^[1-9][0-9]*/min$", Shown("GamePlay_Panel", "Speed"));
        Assert.True(ShownInt("GamePlay_Panel", "Score") > 0);
        Assert.True(float.Parse(Shown("GamePlay_Panel", "Time_Left")) < 17);
        Assert.Contains("plays spinner_continue", Audio("spinner"));
        // Twenty-five more seconds outlast the 20-second clock, so the complete panel must replace
        // gameplay. On an empty store any positive score beats the best of 0, so Best equals Score
        // and highestScore_time saves it.
        Do("wait 25");
        Assert.True(Panel("Complete_Panel"));
        Assert.False(Panel("GamePlay_Panel"));
        int score = ShownInt("Complete_Panel", "Score");
        Assert.True(score > 0);
        Assert.Equal(score, ShownInt("Complete_Panel", "Best"));
        Assert.Equal("New record!", Shown("Complete_Panel", "New_Record"));
        Assert.Equal(score, PlayerPrefs.GetInt("highestScore_time"));
    }

    [Fact]
    public void Free_spin_has_no_clock_and_ends_when_the_spinner_stops()
    {
        // Free mode shows no Time_Left line, so Shown gives null. After one swipe and 2 s the
        // wheel still turns, and 8 s more must bring the level to its end.
        Do("free");
        Assert.Null(Shown("GamePlay_Panel", "Time_Left"));
        Do("swipe down", "wait 2");
        Assert.True(WheelRotate.instance.getSpeed() > 0);
        Assert.True(Panel("GamePlay_Panel"));
        Do("wait 8");
        Assert.True(Panel("Complete_Panel"));
        Assert.Equal(ShownInt("Complete_Panel", "Score"), PlayerPrefs.GetInt("highestScore_free"));
    }

    [Fact]
    public void Toss_spinner_falls_is_tossed_and_ends_on_the_bottom()
    {
        // A tap before start must score nothing. After start, the spinner's y must drop within 0.3
        // s.
        Do("toss", "tap-spinner");
        Assert.Equal(0, Game_Manager.instance.getScore());
        Do("start");
        float top = Toss_Mode.instance.transform.position.y;
        Do("wait 0.3");
        Assert.True(Toss_Mode.instance.transform.position.y < top);
        // One tap after start is worth exactly 500, plays toss_click and leaves an upward
        // velocity.
        Do("tap-spinner");
        Assert.Equal(500, Game_Manager.instance.getScore());
        Assert.Contains("plays toss_click", Audio("sound"));
        Assert.True(Toss_Mode.instance.GetComponent<Rigidbody2D>().velocity.y > 0);
        // The spinner is moved by hand to x = -3.2, and the next 0.1 s must play toss_wall.
        Toss_Mode.instance.transform.position = new Vector3(-3.2f, 0);
        Do("wait 0.1");
        Assert.Contains("plays toss_wall", Audio("sound"));
        // Six seconds must be enough to end the level, with a score above the 500 from the one
        // tap.
        Do("wait 6");
        Assert.True(Panel("Complete_Panel"));
        Assert.True(ShownInt("Complete_Panel", "Score") > 500);
    }

    [Fact]
    public void Playing_moves_the_level_slider_raises_the_level_and_earns_coins()
    {
        // Five swipes keep the wheel fast. The slider is then set to 99, so one more slider step
        // raises the level, as RuleTests shows for 99.
        Do("time", "swipe up", "wait 1", "swipe up", "swipe up", "swipe up", "swipe up");
        Game_Manager.instance.set_level_sliderValue(99);
        // Spinner 1 is locked beforehand, so its unlock and isUnlock_1 afterwards come from
        // reaching level 2.
        Assert.False(Prefrences.instance.spinnerParent[1].GetComponent<Spinner>().getIsUnlock());
        Do("wait 8");
        Assert.StartsWith("Level 2", Shown("GamePlay_Panel", "Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
        Assert.True(Prefrences.instance.spinnerParent[1].GetComponent<Spinner>().getIsUnlock());
        Assert.Equal(1, PlayerPrefs.GetInt("isUnlock_1"));
        // Coins are checked within 5 to 9 rather than as an exact sum, and the shown count must
        // equal the saved one.
        Assert.InRange(ShownInt("GamePlay_Panel", "Coins"), 5, 9);
        Assert.Equal(ShownInt("GamePlay_Panel", "Coins"), PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Spinner_shop_buys_equips_and_upgrades_and_keeps_them()
    {
        // The 1000 saved coins are loaded by Restart: 500 buys a spinner and 200 upgrades it,
        // leaving 300.
        PlayerPrefs.SetInt("Coins", 1000);
        Restart();
        // next then previous returns to the page that shows spinner _1.
        Do("time", "spinner-shop", "next", "previous");
        Assert.Equal("_1", Shown("SpinnerShop_Panel", "Spinner_1"));
        Do("next");
        Assert.Equal("Buy", Shown("SpinnerShop_Panel", "Equip_Btn"));
        Assert.Equal(500, ShownInt("SpinnerShop_Panel", "Price"));
        // The first equip buys for 500 and the second equips. The waits give the counting coins
        // time to reach their end sum before they are read.
        Do("equip", "wait 0.5", "equip");
        Assert.Equal(500, ShownInt("SpinnerShop_Panel", "Coins"));
        Assert.Equal("Equipped", Shown("SpinnerShop_Panel", "Equip_Btn"));
        // 500 - 200 leaves 300. The next upgrade price of 300 is 200 raised by half, as RuleTests
        // shows for 100 to 150.
        Do("upgrade", "wait 0.5");
        Assert.Equal(300, ShownInt("SpinnerShop_Panel", "Coins"));
        Assert.Equal(17, ShownInt("SpinnerShop_Panel", "Inertia"));
        Assert.Equal(300, ShownInt("SpinnerShop_Panel", "Upgrade_Price"));
        Assert.Equal("LEVEL 2", Shown("SpinnerShop_Panel", "Level"));
        // Leaving the shop must put _2 on the gameplay wheel and set lightIndex to 1.
        Do("shop-back");
        Assert.Equal("_2", Shown("GamePlay_Panel", "Spinner_Rotate"));
        Assert.Equal(1, UI_Manager.lightIndex);
        // After Restart the coins, the equipped spinner and its inertia must all come back from
        // the store.
        Restart();
        Do("time");
        Assert.Equal(300, ShownInt("GamePlay_Panel", "Coins"));
        Assert.Equal("_2", Shown("GamePlay_Panel", "Spinner_Rotate"));
        Do("spinner-shop");
        Assert.Equal("_2", Shown("SpinnerShop_Panel", "Spinner_2"));
        Assert.Equal(17, ShownInt("SpinnerShop_Panel", "Inertia"));
        // With 300 coins the next page cannot be afforded, so equip opens the coin purchase panel
        // instead.
        Do("next", "equip");
        Assert.True(Panel("InApp_coin_Panel"));
        // Closed while the coins still count down, the game keeps both the upgrade and the price.
        Do("coin-close", "previous", "upgrade");
        // The 300 upgrade spends the last 300 coins, giving 0, and the level goes from 2 to 3.
        Restart();
        Do("time", "spinner-shop");
        Assert.Equal(0, ShownInt("SpinnerShop_Panel", "Coins"));
        Assert.Equal("LEVEL 3", Shown("SpinnerShop_Panel", "Level"));
    }

    [Fact]
    public void Rewarded_video_adds_200_coins_that_are_saved()
    {
        // No wait follows, so the 200 coins and the +200 line must show at once, then come back
        // after Restart.
        Do("time", "video");
        Assert.Equal(200, ShownInt("GamePlay_Panel", "Coins"));
        Assert.Equal("+200", Shown("GamePlay_Panel", "Add_Coin"));
        Restart();
        Do("time");
        Assert.Equal(200, ShownInt("GamePlay_Panel", "Coins"));
    }

    [Fact]
    public void Coin_panel_pauses_the_spinner_and_closing_resumes()
    {
        // With 0 coins, buy 2 leaves the coin panel open. While it is open the wheel is disabled,
        // music and spinner are muted, and the clock holds across a second of waiting.
        Do("time", "swipe up", "wait 1", "coin-shop", "buy 2");
        Assert.True(Panel("InApp_coin_Panel"));
        Assert.Equal(0, ShownInt("InApp_coin_Panel", "Coins"));
        Assert.False(WheelRotate.instance.enabled);
        Assert.Contains("muted", Audio("music"));
        Assert.Contains("muted", Audio("spinner"));
        string time = Shown("GamePlay_Panel", "Time_Left");
        Do("wait 1");
        Assert.Equal(time, Shown("GamePlay_Panel", "Time_Left"));
        // After close and 0.5 s the wheel runs again and the clock has moved.
        Do("coin-close", "wait 0.5");
        Assert.False(Panel("InApp_coin_Panel"));
        Assert.True(WheelRotate.instance.enabled);
        Assert.DoesNotContain("muted", Audio("music"));
        Assert.NotEqual(time, Shown("GamePlay_Panel", "Time_Left"));
    }

    [Fact]
    public void Settings_toggles_sound_and_music_and_saves_them()
    {
        // Sound off turns both the sound and spinner sources off and saves 0. Music off leaves the
        // music source with no clip, shown as plays -. Turning it back on plays menu_music, and
        // after settings-back the source reads on with 1 saved.
        Do("settings");
        Assert.Equal("Sound on", Shown("Setting_Panel", "On"));
        Do("sound");
        Assert.Equal("Sound off", Shown("Setting_Panel", "Off"));
        Assert.StartsWith("audio sound: off", Audio("sound"));
        Assert.StartsWith("audio spinner: off", Audio("spinner"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Do("music");
        Assert.StartsWith("audio music: off", Audio("music"));
        Assert.Contains("plays -", Audio("music"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Do("music");
        Assert.EndsWith("plays menu_music", Audio("music"));
        Do("settings-back");
        Assert.StartsWith("audio music: on", Audio("music"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.False(Panel("Setting_Panel"));
    }

    [Fact]
    public void Pause_stops_the_spin_and_clock_and_resume_goes_on()
    {
        // Speed and clock are sampled 0.2 s into the pause and must match a second later. After
        // resume the speed drops below the sample, so friction works again.
        Do("time", "swipe up", "wait 1.5", "pause", "wait 0.2");
        Assert.True(Panel("Pause_Panel"));
        Assert.Contains("muted", Audio("spinner"));
        float speed = WheelRotate.instance.getSpeed();
        string time = Shown("GamePlay_Panel", "Time_Left");
        Do("wait 1");
        Assert.Equal(speed, WheelRotate.instance.getSpeed());
        Assert.Equal(time, Shown("GamePlay_Panel", "Time_Left"));
        Do("resume", "wait 0.5");
        Assert.False(Panel("Pause_Panel"));
        Assert.True(WheelRotate.instance.getSpeed() < speed);
        // pause-back must close the pause panel and leave the wheel enabled. pause-menu must leave
        // gameplay for the main menu.
        Do("pause", "pause-back");
        Assert.False(Panel("Pause_Panel"));
        Assert.True(WheelRotate.instance.enabled);
        Do("pause", "pause-menu");
        Assert.True(Panel("MainMenu_Panel"));
        Assert.False(Panel("GamePlay_Panel"));
    }

    [Fact]
    public void Complete_back_returns_to_the_main_menu_with_scores_reset()
    {
        // One swipe and 10 s of free spin must end the level. complete-back must zero the score,
        // both in the instance and on the next mode's screen.
        Do("free", "swipe up", "wait 10");
        Assert.True(Game_Manager.instance.getScore() > 0);
        Do("complete-back");
        Assert.True(Panel("MainMenu_Panel"));
        Assert.False(Panel("Complete_Panel"));
        Assert.Equal(0, Game_Manager.instance.getScore());
        Do("toss");
        Assert.Equal(0, ShownInt("GamePlay_Panel", "Score"));
    }

    [Fact]
    public void Quit_panel_closes_on_no_and_quits_on_yes()
    {
        // quit-no must close the panel without setting Application.isQuitting, which quit-yes
        // sets.
        Do("quit");
        Assert.True(Panel("Quit_Panel"));
        Do("quit-no");
        Assert.False(Panel("Quit_Panel"));
        Assert.False(Application.isQuitting);
        Do("quit", "quit-yes");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void Main_menu_spinner_speeds_up_to_10_and_slows_to_1_5()
    {
        // After 17 s untouched the menu spinner shows 1.00. A 50-pixel drag from (540, 900) to
        // (540, 950) must leave that speed as it is.
        Do("wait 17");
        Assert.Equal("1.00", Shown("MainMenu_Panel", "fidget_parent speed"));
        Touch(new Vector2(540, 900), new Vector2(540, 950));
        Assert.Equal("1.00", Shown("MainMenu_Panel", "fidget_parent speed"));
        // Twenty alternating up and right swipes must raise mySpeed to between 10 and 10.5. Twenty
        // down and left swipes must bring it back to between 1.01 and 1.5, still above the resting
        // 1.
        for (int i = 0; i < 20; i++) Do(i % 2 == 0 ? "swipe up" : "swipe right");
        Assert.InRange(MenuSpinnerSpeed(), 10, 10.5f);
        for (int i = 0; i < 20; i++) Do(i % 2 == 0 ? "swipe down" : "swipe left");
        Assert.InRange(MenuSpinnerSpeed(), 1.01f, 1.5f);
    }

    /// <summary>
    /// Reads the full mySpeed float from the Animator of the object named fidget_parent, where the
    /// screen line shows only two decimals.
    /// </summary>
    static float MenuSpinnerSpeed()
    {
        return Engine.objects.Find(o => o.name == "fidget_parent").GetComponent<Animator>().GetFloat("mySpeed");
    }
}
