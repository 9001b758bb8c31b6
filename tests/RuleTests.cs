/*
 * Checks the game's number rules by calling Game_Manager, Spinner, WheelRotate,
 * Supporting_Functions and SwipeManager members directly, on the same fresh store and scene as the
 * jobs. Commands are used only to enter a mode or let time pass. Coin sums are read two ways:
 * getCoin gives the shown count, which moves towards its target as time passes, and the store,
 * which the tests expect to hold the end sum. SpeedLostIn measures friction by setting a speed and
 * timing how much of it is lost.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: coins, records, the level slider, upgrades, friction and swipes.
public class RuleTests : Game
{
    static Spinner SpinnerAt(int i)
    {
        return Prefrences.instance.spinnerParent[i].GetComponent<Spinner>();
    }

    [Fact]
    public void Adding_coins_counts_up_small_sums_and_adds_large_ones_at_once_then_saves()
    {
        // addCoin(7) shows 1 at once, and the store holds 7 after 0.2 s. add200Coins and
        // purchased_Coin add at once: 7 + 200 = 207, then + 5000 + 1500 = 6707.
        Game_Manager.instance.addCoin(7);
        Assert.Equal(1, Game_Manager.instance.getCoin());
        Do("wait 0.2");
        Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
        Game_Manager.instance.add200Coins();
        Assert.Equal(207, Game_Manager.instance.getCoin());
        Game_Manager.instance.purchased_Coin(5000);
        Game_Manager.instance.purchased_Coin(1500);
        Assert.Equal(6707, Game_Manager.instance.getCoin());
        Do("wait 0.1");
        Assert.Equal(6707, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Spending_coins_steps_down_by_each_divider_saves_and_refuses_when_short()
    {
        // From 20000, spending 150 shows 19950 at once, and 19850 is saved within 0.2 s. Spends of
        // 2500 and 15000 bring the store to 17350 and then 2350.
        Game_Manager.instance.setCoin(20000);
        Assert.True(Game_Manager.instance.purchaseThroughCoin(150));
        Assert.Equal(19950, Game_Manager.instance.getCoin());
        Do("wait 0.2");
        Assert.Equal(19850, PlayerPrefs.GetInt("Coins"));
        Assert.True(Game_Manager.instance.purchaseThroughCoin(2500));
        Do("wait 0.2");
        Assert.Equal(17350, PlayerPrefs.GetInt("Coins"));
        Assert.True(Game_Manager.instance.purchaseThroughCoin(15000));
        Do("wait 0.5");
        Assert.Equal(2350, PlayerPrefs.GetInt("Coins"));
        // 2351 is one more than the 2350 held, so the spend is refused and the count stays at
        // 2350.
        Assert.False(Game_Manager.instance.purchaseThroughCoin(2351));
        Do("wait 0.2");
        Assert.Equal(2350, Game_Manager.instance.getCoin());
        // Coins still counting down from one purchase are not spent again, and the store has the end sum at once.
        Assert.True(Game_Manager.instance.purchaseThroughCoin(1500));
        // Of 2350, the first 1500 is spent. A second 1500 fails against the 850 left, and 850 then
        // succeeds, so the store reads 0 before the count reaches it.
        Assert.False(Game_Manager.instance.purchaseThroughCoin(1500));
        Assert.True(Game_Manager.instance.purchaseThroughCoin(850));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Do("wait 0.5");
        Assert.Equal(0, Game_Manager.instance.getCoin());
    }

    [Theory]
    [InlineData("time", "highestScore_time")]
    [InlineData("free", "highestScore_free")]
    [InlineData("toss", "highestScore_toss")]
    public void Level_complete_marks_a_record_only_above_the_mode_best(string mode, string key)
    {
        // Level_Complete is called outside a command, which leaves screen as it was, so Scene.Show
        // renders it again. 150 beats the empty best of 0. A second 150 only equals that best, so
        // no New_Record line shows and Best stays 150.
        Do(mode);
        Game_Manager.instance.addScore(150);
        Game_Manager.instance.Level_Complete();
        screen = Scene.Show();
        Assert.Equal("New record!", Shown("Complete_Panel", "New_Record"));
        Assert.Equal(150, PlayerPrefs.GetInt(key));
        Do("complete-back", mode);
        Game_Manager.instance.addScore(150);
        Game_Manager.instance.Level_Complete();
        screen = Scene.Show();
        Assert.Null(Shown("Complete_Panel", "New_Record"));
        Assert.Equal(150, ShownInt("Complete_Panel", "Best"));
        // Only this mode's best was written.
        Assert.Equal(150, PlayerPrefs.GetInt("highestScore_time") + PlayerPrefs.GetInt("highestScore_free") + PlayerPrefs.GetInt("highestScore_toss"));
    }

    [Fact]
    public void Slider_moves_every_second_turn_and_the_level_unlocks_its_spinner()
    {
        Do("toss");
        // Before start, two turns leave the slider at 0. After start the slider moves on every
        // second call: 98 stays 98, then becomes 99, and the next pair rolls over to level 3 with
        // the slider at 0.
        Supporting_Functions turns = Toss_Mode.instance.transform.GetChild(0).GetComponent<Supporting_Functions>();
        turns.increse_Slider_Value();
        turns.increse_Slider_Value();
        Assert.Equal(0, Game_Manager.instance.get_level_sliderValue());
        Do("start");
        Game_Manager.instance.setLevel(2);
        Game_Manager.instance.set_level_sliderValue(98);
        turns.increse_Slider_Value();
        Assert.Equal(98, Game_Manager.instance.get_level_sliderValue());
        turns.increse_Slider_Value();
        Assert.Equal(99, Game_Manager.instance.get_level_sliderValue());
        turns.increse_Slider_Value();
        turns.increse_Slider_Value();
        Assert.Equal(3, Game_Manager.instance.getLevel());
        Assert.Equal(0, Game_Manager.instance.get_level_sliderValue());
        // Level 3 unlocks spinner 2 and saves isUnlock_2. Spinner 3 stays locked after one more
        // increseLevel and unlocks after the second, at level 5.
        Assert.True(SpinnerAt(2).getIsUnlock());
        Assert.False(SpinnerAt(3).getIsUnlock());
        Assert.Equal(1, PlayerPrefs.GetInt("isUnlock_2"));
        Game_Manager.instance.increseLevel();
        Assert.False(SpinnerAt(3).getIsUnlock());
        Game_Manager.instance.increseLevel();
        Assert.True(SpinnerAt(3).getIsUnlock());
    }

    [Fact]
    public void Upgrade_raises_the_price_by_half_and_caps_stats_at_100()
    {
        // The first upgrade raises the price from 100 to 150. With inertia at 99 the next upgrade
        // caps it at 100, leaves no next step and prices the one after at 220. With all three
        // stats at 99, an upgrade caps each at 100 and the price falls to 0.
        Spinner s = SpinnerAt(0);
        s.Upgrade_Spinner();
        Assert.Equal(150, s.getCoinToUpgrade());
        s.setInertial(99);
        s.setDamping(50);
        s.Upgrade_Spinner();
        Assert.Equal(100, s.getInertial());
        Assert.Equal(0, s.getInertial_next());
        Assert.Equal(220, s.getCoinToUpgrade());
        s.setDamping(99);
        s.setCoin(99);
        s.Upgrade_Spinner();
        Assert.Equal(new[] { 100, 100, 100, 0 }, new[] { s.getInertial(), s.getDamping(), s.getCoin(), s.getCoinToUpgrade() });
    }

    [Fact]
    public void Fast_spins_earn_coins_every_150th_turn_either_way_round()
    {
        // mySpeed is set to -25 before each call. The coin object must appear on the 150th call
        // only (i = 149).
        Do("time", "swipe down");
        for (int i = 0; i < 150; i++)
        {
            WheelRotate.instance.GetComponent<Animator>().SetFloat("mySpeed", -25);
            WheelRotate.instance.increse_Slider_Value();
            Assert.Equal(i == 149, Game_Manager.instance.coinPrefeb.activeSelf);
        }
    }

    float SpeedLostIn(float speed, float seconds)
    {
        // Sets the wheel speed, waits the given seconds and returns the speed lost over that time.
        WheelRotate.instance.setSpeed(speed);
        Do("wait " + seconds);
        return speed - WheelRotate.instance.getSpeed();
    }

    [Fact]
    public void Free_spin_friction_is_strong_above_3_and_weak_below()
    {
        Do("free", "swipe up", "wait 1");
        // 2.5 and 8 sit on either side of 3. Over 0.5 s, the loss from 8 must exceed four times
        // the loss from 2.5.
        float slow = SpeedLostIn(2.5f, 0.5f), fast = SpeedLostIn(8, 0.5f);
        Assert.True(fast > 4 * slow, fast + " " + slow);
    }

    [Fact]
    public void Time_spin_friction_is_strong_above_5_and_ten_times_once_time_is_out_and_taps_stop()
    {
        Do("time", "swipe up", "wait 1");
        // 4 and 8 sit on either side of 5, and the fast loss must be more than twice the slow one.
        float slow = SpeedLostIn(4, 0.5f), fast = SpeedLostIn(8, 0.5f);
        Assert.True(fast > 2 * slow, fast + " " + slow);
        // With 0.1 s left, waiting 0.2 s runs the clock out, yet gameplay stays on screen. The
        // same speed of 4 must then lose over three times as much, and a swipe must lower the
        // speed instead of raising it.
        Game_Manager.instance.set_Time_Left(0.1f);
        Do("wait 0.2");
        float timeOut = SpeedLostIn(4, 0.5f);
        Assert.True(timeOut > 3 * slow, timeOut + " " + slow);
        Assert.True(Panel("GamePlay_Panel"));
        float before = WheelRotate.instance.getSpeed();
        Do("swipe up");
        Assert.True(WheelRotate.instance.getSpeed() < before);
        Do("wait 8");
        Assert.True(Panel("Complete_Panel"));
    }

    [Theory]
    [InlineData("up", Swipe.Up, true)]
    [InlineData("right", Swipe.Right, true)]
    [InlineData("down", Swipe.Down, false)]
    [InlineData("left", Swipe.Left, false)]
    public void Each_swipe_direction_sets_the_spin_direction(string direction, Swipe swipe, bool clockWise)
    {
        // Up and right must spin clockwise, down and left must not. After 0.3 s the sign of the
        // Animator's mySpeed must agree.
        Do("time", "swipe " + direction);
        Assert.True(Game_Manager.isGameStart);
        Assert.Equal(swipe, SwipeManager.swipeDirection);
        Assert.Equal(clockWise, WheelRotate.clockWise);
        Do("wait 0.3");
        Assert.Equal(clockWise, WheelRotate.instance.GetComponent<Animator>().GetFloat("mySpeed") > 0);
    }

    [Fact]
    public void A_short_swipe_does_nothing_a_swipe_from_outside_counts_from_its_start_and_the_shop_closes_once_it_starts()
    {
        Do("time");
        // A 100-pixel drag from (540, 900) to (540, 1000) must start nothing, leaving speed 0.
        Touch(new Vector2(540, 900), new Vector2(540, 1000));
        Do("wait 0.5");
        Assert.False(Game_Manager.isGameStart);
        Assert.Equal(0, WheelRotate.instance.getSpeed());
        // A swipe that begins outside the accepted area is measured from where it began.
        Touch(new Vector2(1000, 1700), new Vector2(400, 1700));
        Assert.True(Game_Manager.isGameStart);
        Assert.Equal(Swipe.Left, SwipeManager.swipeDirection);
        Assert.False(WheelRotate.clockWise);
        // Once a swipe has started the game, the spinner-shop command must not open the shop.
        Do("swipe up", "spinner-shop");
        Assert.False(Panel("SpinnerShop_Panel"));
    }
}
