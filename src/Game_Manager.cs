/*
 * Holds the game's shared state in static fields: coins, level, level slider value, score,
 * countdown time and one high score per mode. Other scripts reach it through the single instance
 * set in Awake. Coin changes are played out by coroutines that step the static total and refresh
 * the UI. coinToSubtract counts coins already promised to a purchase but not yet removed, so the
 * saved total stays right while a coroutine is still running. Level_Complete checks the score
 * against the high score for the current gameMode, shows the result and resets the wheel or toss
 * mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Game_Manager : MonoBehaviour
{
    //Always On
    static int Coins = 0, level_sliderValue = 0,Score=0;
    /// <summary>
    /// Only time_Left_Start and time_Left_Stop change this flag, and is_Time_Left_Status reads it.
    /// </summary>
    static bool isTimeLeft=false;
    static int highestScore_time = 0, highestScore_free = 0, highestScore_toss = 0;
    public static bool isLevelCompleteCalls=false;
    /// <summary>
    /// Awake sets this, and Prefrences' Awake reads it, so this Awake has to run first or that
    /// access fails.
    /// </summary>
    public static Game_Manager instance;
    /// <summary>
    /// Awake resets this to none; Level_Complete and reset_Wheel_Rotate choose their branch from
    /// it.
    /// </summary>
    public static Game_Manager.GameMode gameMode;

    [HideInInspector]
    public GameObject coinPrefeb;
    [HideInInspector]
    public int[] unlockFidgetLevel;
    

    // Coins that running subtractCoin coroutines have still to take off
    int coinToSubtract = 0;

    static int Levels = 1;
    /// <summary>
    /// Starts at 20 seconds, and reset_Time_Left puts it back to 20.
    /// </summary>
    static float timeLeft = 20f;

    public static bool isGameStart = false,isPauseShouldShow=true;
    public static bool isInAppRewardedEnable = true;

    void Awake()
    {
        instance = this;
        gameMode = GameMode.none;
        // NeverSleep stops the device from dimming or locking the screen while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
    void Start()
    {
        // Start runs after every Awake, so Prefrences.instance is set and the spinner values
        // loaded in its Awake are written back to PlayerPrefs.
        Prefrences.instance.set_Spinner_Property(); // Spinner Property Setting of Inertia,Damping,Coin,XpToUpgrade and LevelToUpgrade
    }

    public void setCoin(int coin)
    {
        // Changes only the in-memory total; nothing is saved or shown from here.
        Coins = coin;
    }

    public int getCoin()
    {
        return Coins;
    }

    public void addCoin(int coin)
    {
        // The total grows over later frames, and the saved coin value is written only when the
        // coroutine ends.
        StartCoroutine(addCoinByIEnum(coin));
        UI_Manager.instance.addCoinText_Enable(coin);
        coinPrefeb.SetActive(true);
    }
    
    public void coinPrefeb_disable()
    {
        coinPrefeb.SetActive(false);
        UI_Manager.instance.addCoinText_Disable();
    }
    /// <summary>
    /// Below 200, coins are added one at a time with a sound and a yield each, so 50 coins take at
    /// least 50 frames. At exactly 200 they are added in one step. Above 200 the whole amount is
    /// added in a single frame: for 250, no test divides evenly, so divider is 100, the loop adds
    /// 100 twice and the remainder adds 50. A negative or zero coin below 200 adds nothing.
    /// </summary>
    IEnumerator addCoinByIEnum(int coin)
    {
        if (coin < 200)
        {
            for (int i = 0; i < coin; i++)
            {
                setCoin(getCoin() + 1);
                UI_Manager.instance.Coins_Update_On_UI(getCoin());
                Sound_Manager.instance.coin_play();
                yield return new WaitForSeconds(0.0000001f);
            }
        }
        else if (coin == 200)
        {
            setCoin(getCoin() + 200);
            UI_Manager.instance.Coins_Update_On_UI(getCoin());
            Sound_Manager.instance.coin_play();
            yield return new WaitForSeconds(0.0000001f);
        }
        else
        {
            int divider = 0;
            if (coin % 10000 == 0)
            {
                divider = 10000;
            }
            else if (coin % 5000 == 0)
            {
                divider = 5000 ;
            }
            else if (coin % 1000 == 0)
            {
                divider = 1000 ;
            }
            else
            {
                divider = 100;
            }
            for (int i = 0; i < (coin / divider); i++)
            {
                setCoin(getCoin() + divider);
            }
            setCoin(getCoin() + coin % divider);
            UI_Manager.instance.Coins_Update_On_UI(Coins);
            Sound_Manager.instance.coin_play();
            yield return new WaitForSeconds(0.0000001f);
        }
        // Pending purchase coins are taken out so the stored value never includes coins that a
        // running subtractCoin still has to remove.
        Prefrences.instance.set_Coin(getCoin() - coinToSubtract);
    }

    public bool purchaseThroughCoin(int noOfCoin)
    {
        // Coins still to be removed don't count as available. With 500 coins and 300 pending, a
        // 300 purchase fails because 200 is less than 300.
        if (getCoin() - coinToSubtract >= noOfCoin)
        {
            coinToSubtract += noOfCoin;
            // The saved total drops at once, before the animation, so a quit during the animation
            // still keeps the purchase.
            Prefrences.instance.set_Coin(getCoin() - coinToSubtract);
            StartCoroutine(subtractCoin(noOfCoin));
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Removes coin in equal steps sized by magnitude. 750 is below 1000 and divisible by 50, so 15
    /// steps of 50. For 1234, 1234 is not divisible by 500 or 100, so 123 steps of 10 and then 4.
    /// Each step lowers Coins and coinToSubtract together, so getCoin() minus coinToSubtract stays
    /// the same throughout.
    /// </summary>
    IEnumerator subtractCoin(int coin)
    {
        if (coin < 1000)
        {
            int divider = 0;
            if (coin % 50 == 0)
            {
                divider = 50;
            }
            else if (coin % 20 == 0)
            {
                divider = 20;
            }
            else
            {
                divider = 10;
            }
            for (int i = 0; i < (coin / divider); i++)
            {
                setCoin(getCoin() - divider);
                coinToSubtract -= divider;
                UI_Manager.instance.Coins_Update_On_UI(getCoin());
                yield return new WaitForSeconds(0.00000000001f);
            }
        }
        else if (coin < 10000)
        {
            int divider = 0;
            if (coin % 500 == 0)
            {
                divider = 500;
            }
            else if (coin % 100 == 0)
            {
                divider = 100;
            }
            else
            {
                divider = 10;
            }
            for (int i = 0; i < (coin / divider); i++)
            {
                setCoin(getCoin() - divider);
                coinToSubtract -= divider;
                UI_Manager.instance.Coins_Update_On_UI(getCoin());
                yield return new WaitForSeconds(0.00000000001f);
            }
        }
        else
        {
            int divider = 0;
            if (coin % 1000 == 0)
            {
                divider = 1000;
            }
            else if (coin % 500 == 0)
            {
                divider = 500;
            }
            else if (coin % 100 == 0)
            {
                divider = 100;
            }
            else if (coin % 50 == 0)
            {
                divider = 50;
            }
            else if (coin % 30 == 0)
            {
                divider = 30;
            }
            else if (coin % 20 == 0)
            {
                divider = 20;
            }
            else
            {
                divider = 10;
            }
            for (int i = 0; i < (coin / divider); i++)
            {
                setCoin(getCoin() - divider);
                coinToSubtract -= divider;
                UI_Manager.instance.Coins_Update_On_UI(getCoin());
                yield return new WaitForSeconds(0.000000000001f);
            }
        }
        // Each divider either divides coin or is 10, so the steps leave coin % 10
        setCoin(getCoin() - coin % 10);
        coinToSubtract -= coin % 10;
        UI_Manager.instance.Coins_Update_On_UI(getCoin());
        // After the last step coinToSubtract is back to its value before this purchase, so this
        // saves the final total.
        Prefrences.instance.set_Coin(getCoin() - coinToSubtract);
    }
   
    public void add200Coins()
    {
        // 200 takes the single-step branch of addCoinByIEnum.
        addCoin(200);
    }

    public int getLevel()
    {
        return Levels;
    }

    public void setLevel(int level)
    {
        Levels = level;
    }

    public void increseLevel()
    {
        // Doesn't save the level; set_level_sliderValue is what writes Levels to PlayerPrefs.
        Levels = Levels + 1;
        calculate_fidgets_unlock(getLevel());
        Sound_Manager.instance.upgradeLevel_play();
    }

    //On Time mode
    public int getScore()
    {
        return Score;
    }
    public void addScore(int score)
    {
        Score = Score + score;
    }
    public void addScore_One()
    {
        // The wheel speed's absolute value is rounded. A speed of -3.6 rounds to 4 and adds 20.
        // Speeds that round to 0 or 1 add just 1.
        if (Mathf.RoundToInt(Mathf.Abs(WheelRotate.instance.getSpeed())) > 1)
        {
            Score = Score + Mathf.RoundToInt(Mathf.Abs(WheelRotate.instance.getSpeed()))*5;
        }
        else
        {
            Score = Score + 1;
        }

        UI_Manager.instance.Score_Update_On_UI(Score);
     }
    public void addScore_TossMode()
    {
        Score = Score + 1;
        UI_Manager.instance.Score_Update_On_UI(Score);
    }

    public int reset_Score()
    {
        Score = 0;
        return Score;
    }

    //On Level Slider
    public void set_level_sliderValue(int value)
    {
        // Saves both Levels and the slider value, so any level change made through setLevel or
        // increseLevel is only persisted once this runs.
        level_sliderValue = value;
        UI_Manager.instance.Level_Slider_Update_On_UI(Levels, level_sliderValue);
        Prefrences.instance.set_Level(getLevel());
        Prefrences.instance.set_LevelSliderValue(get_level_sliderValue());
    }

    public int get_level_sliderValue()
    {
        return level_sliderValue;
    }

    //On Time Left Mode
    public float reset_Time_Left()
    {
        timeLeft = 20f;
        return timeLeft;
    }

    public void set_Time_Left(float remainingTime)
    {
        timeLeft = remainingTime;
        UI_Manager.instance.Time_Left_Update_On_UI(timeLeft);
    }

    public float get_Time_Left()
    {
        return timeLeft;
    }

    public bool is_Time_Left_Status()
    {
        return isTimeLeft;
    }

    public void time_Left_Start()
    {
        isTimeLeft = true;

    }

    public void time_Left_Stop()
    {
        isTimeLeft = false;
    }

    // Highest Score

    public void set_Highest_Score_time(int highScore)
    {
        highestScore_time = highScore;
        Prefrences.instance.set_HighScore_time(highScore);
    }

    public int get_Highest_Score_time()
    {
        return highestScore_time;
    }
    public void set_Highest_Score_free(int highScore)
    {
        highestScore_free = highScore;
        Prefrences.instance.set_HighScore_free(highScore);
    }

    public int get_Highest_Score_free()
    {
        return highestScore_free;
    }
    public void set_Highest_Score_toss(int highScore)
    {
        highestScore_toss = highScore;
        Prefrences.instance.set_HighScore_toss(highScore);
    }

    public int get_Highest_Score_toss()
    {
        return highestScore_toss;
    }

    // Complete

    public void Level_Complete()
    {
        // When gameMode is none, nothing is compared or shown, and reset_Wheel_Rotate below does
        // nothing.
        bool isNewRecord = false;
        if (gameMode == GameMode.onTime)
        {
            // A strictly greater score is needed; matching the high score is not a new record.
            if (getScore() > get_Highest_Score_time()) {
                isNewRecord = true;
                set_Highest_Score_time(getScore());
            }
            else{ 
                isNewRecord = false;
            }
            UI_Manager.instance.show_Complete(getScore(), get_Highest_Score_time(), isNewRecord);

        }
        else if (gameMode == GameMode.freeSpin)
        {
            if (getScore() > get_Highest_Score_free())
            {
                isNewRecord = true;
                set_Highest_Score_free(getScore());
            }
            else
            {
                isNewRecord = false;
            }
            UI_Manager.instance.show_Complete(getScore(), get_Highest_Score_free(), isNewRecord);
        }
        else if (gameMode == GameMode.tossSpin)
        {
            if (getScore() > get_Highest_Score_toss())
            {
                isNewRecord = true;
                set_Highest_Score_toss(getScore());
            }
            else
            {
                isNewRecord = false;
            }
            UI_Manager.instance.show_Complete(getScore(), get_Highest_Score_toss(), isNewRecord);
        }
        // The wheel or toss mode is reset after the result screen is requested, in every mode.
        reset_Wheel_Rotate();
    }

    public void reset_Wheel_Rotate()
    {
        if (gameMode == GameMode.onTime || gameMode == GameMode.freeSpin)
        {
            WheelRotate.instance.reset_Wheel_Rotate();
        }
        else if(gameMode == GameMode.tossSpin)
        {
            Toss_Mode.instance.reset_TossMode();//for TossMode
        }
    }

    // for Game Start
    public void GameStart_true()
    {
        // Controls are enabled only on the change from not started to started; repeated calls skip
        // it.
        if (!isGameStart)
        {
            UI_Manager.instance.Enable_Controll();
        }
        isGameStart = true;
        // Rewarded in-app offers are turned off once play begins; GameStart_false doesn't turn
        // them back on.
        isInAppRewardedEnable = false;
        UI_Manager.instance.firstTouchBtn_Disable();
    }

    public void GameStart_false()
    {
        isGameStart = false;
        UI_Manager.instance.firstTouchBtn_Enable();
    }

    //Spinner Property
    public void Spinner_Property(int inertialSlider, int inertialNext, int dampingSlider, int dampingNext, int coinSlider, int coinNext, int coinToUpgrade,int levelToUpgrade,bool isUnlocked,bool isEquiped)
    {
        // Passes the values through unchanged to the UI.
        UI_Manager.instance.setSpinnerProperty(inertialSlider, inertialNext, dampingSlider, dampingNext, coinSlider, coinNext, coinToUpgrade, levelToUpgrade, isUnlocked, isEquiped);
    }

    //Selected Spinner Property
    GameObject selectedSpinnerProperty;
    public void set_selectedSpinnerProperty(GameObject s)
    {
        selectedSpinnerProperty = s;
    }
    public GameObject get_selectedSpinnerProperty()
    {
        return selectedSpinnerProperty;
    }

    /// <summary>
    /// Goes through unlockFidgetLevel in order: it skips entries below levels, unlocks every index
    /// equal to levels, and stops at the first larger one. With [2,5,5,9] and levels 5, it unlocks
    /// indexes 1 and 2 and stops at 9. An unsorted array would end the search too early.
    /// </summary>
    public void calculate_fidgets_unlock(int levels)
    {
        for (int i = 0; i < unlockFidgetLevel.Length; i++)
        {
            if (unlockFidgetLevel[i] < levels)
            {
                continue;
            }
            else if (unlockFidgetLevel[i] == levels)
            {
                SliderMenu.instance.set_unlock_fidget(i);
            }
            else
            {
                break;
            }
        }
    }

    public void purchased_Coin(int p_coins)
    {
        addCoin(p_coins);
        // completeSound_play also stops the music source.
        Sound_Manager.instance.completeSound_play();
    }

    /// <summary>
    /// none is the value after Awake; the other three choose which high score and which reset
    /// apply.
    /// </summary>
    public enum GameMode
    {
        onTime,
        freeSpin,
        tossSpin,
        none
    }
}
