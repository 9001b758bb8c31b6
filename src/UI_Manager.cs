/*
 * Drives the game's menu panels from button handlers. Each handler shows or hides panels, sets the
 * static Game_Manager.gameMode, and freezes or releases the active spinner to match: the wheel
 * (Animator, WheelRotate, SwipeManager) or the tossed body (Rigidbody2D kinematic flag). Starting
 * a mode sets the mode first, because the panel, text-reset and control helpers all branch on it,
 * and leaves controls disabled while the first-touch button is shown. Resume and the coin-panel
 * close read whether firstTouchBtn is still active to decide if play had started. Shop handlers
 * buy, upgrade and equip the spinner returned by Game_Manager, then copy its sprite onto both play
 * objects and light a matching child.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour
{
    //*******all panels*********

    [HideInInspector]
    public GameObject mainMenu_Panel;

    [HideInInspector]
    public GameObject Loading_Panel;

    [HideInInspector]
    public GameObject Setting_Panel;

    [HideInInspector]
    public GameObject InApp_coin_Panel;

    [HideInInspector]
    public GameObject GamePlay_Panel;

    [HideInInspector]
    public GameObject Complete_Panel;

    [HideInInspector]
    public GameObject Pause_Panel;

    [HideInInspector]
    public GameObject Spinner_Shop_Panel;

    [HideInInspector]
    public GameObject Quit_Panel;

    //********mode Related panel*********
    [HideInInspector]
    public GameObject[] timeSpin_obj_Show;

    /// <summary>
    /// Objects switched off when time mode starts; its _Show array is restarted instead, and the
    /// free and toss arrays follow the same pattern.
    /// </summary>
    [HideInInspector]
    public GameObject[] timeSpin_obj_Hide;

    [HideInInspector]
    public GameObject[] freeSpin_obj_Show;

    [HideInInspector]
    public GameObject[] freeSpin_obj_Hide;

    [HideInInspector]
    public GameObject[] tossSpin_obj_Show;

    [HideInInspector]
    public GameObject[] tossSpin_obj_Hide;

    //****all text action***

    [HideInInspector]
    public Text[] coinsText;

    /// <summary>
    /// Every Text in coinsText and ScoreText gets the same value from Coins_Update_On_UI and
    /// Score_Update_On_UI, so several displays stay in step.
    /// </summary>
    [HideInInspector]
    public Text[] ScoreText;

    [HideInInspector]
    public Text rotatePerMin;

    [HideInInspector]
    public Text remainingTime;

    [HideInInspector]
    public Text coins;

    [HideInInspector]
    public Text addCoinText;

    [HideInInspector]
    public Text score;

    [HideInInspector]
    public Text heighestScore;

    [HideInInspector]
    public Text levelTxt;

    [HideInInspector]
    public Slider levelSlider;

    [HideInInspector]
    public Text score_Complete;

    [HideInInspector]
    public Text highestScore_Complete;

    [HideInInspector]
    public GameObject newRecord;

    /// <summary>
    /// Index of the light child last switched on by set_flare_Lights, 0 to 23; it keeps its old
    /// value when the sprite name matches no case, and being static it is shared by every instance.
    /// </summary>
    public static int lightIndex=0;

  

    [HideInInspector]
    public GameObject Spinner_Rotate_Obj;

    [HideInInspector]
    public GameObject Spinner_Toss_obj;

    //canvas objects
    [HideInInspector]
    public GameObject firstTouchBtn;

    [HideInInspector]
    public GameObject inAppSpinner;

    [HideInInspector]
    public GameObject rewardedVideo;

    //---------------spiner shop panle objects-----------------

    [HideInInspector]
    public GameObject spinnerProperty;

    [HideInInspector]
    public Text upgradeCoinTxt;

    [HideInInspector]
    public GameObject EquipedImg;

    //*************************sprites**********************
    [HideInInspector]
    public Image unlockToUpgrade_img;

    /// <summary>
    /// By use below, [0] is shown for a locked spinner and [1] once it is unlocked.
    /// </summary>
    [HideInInspector]
    public Sprite[] unlockToUpgrade_sprite;

    [HideInInspector]
    public Image equip_img;

    /// <summary>
    /// By use below, [0] means unlocked but not equipped (blinking), [1] equipped, [2] locked with
    /// its price shown.
    /// </summary>
    [HideInInspector]
    public Sprite[] equip_de_selected;

    /// <summary>
    /// Static handle to the component, set in Awake.
    /// </summary>
    public static UI_Manager instance = null;

    void Awake()
    {
        // Each Awake overwrites the field, so with more than one UI_Manager the last one awakened
        // wins.
        instance = this;
    }

    private void Start()
    {

        // Start runs after every Awake in the scene; the menu opens with the large native ad
        // requested and the banner hidden, as show_MainMenu does on later visits.
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.HideBanner();

    }

    //----------------------main menu pannel charri

    public void Time_Spin_Btn_Clicked_mainMenu()
    {
        // The mode is set first because Time_Spin_UI_Manage, reset_Text_UI, show_GamePlay,
        // Disable_Controll and firstTouchBtn_Enable all branch on Game_Manager.gameMode.
        Game_Manager.gameMode = GameMode.onTime;
        Time_Spin_UI_Manage();
        show_GamePlay();
        hide_MainMenu();
        // Controls go off and the first-touch prompt appears, so the spinner stays still in this
        // waiting phase.
        Disable_Controll();
        firstTouchBtn_Enable();

    }

    public void Free_SPin_Btn_Clicked_mainMenu()
    {
        // Same sequence as the time mode, but Free_Spin_UI_Manage starts no countdown.
        Game_Manager.gameMode = GameMode.freeSpin;
        Free_Spin_UI_Manage();
        show_GamePlay();
        hide_MainMenu();
        Disable_Controll();
        firstTouchBtn_Enable();

    }

    public void Toss_Mode_Btn_Clicked_mainMenu()
    {
        // In toss mode show_GamePlay leaves the canvas and wheel components alone, and
        // Disable_Controll only makes the toss body kinematic.
        Game_Manager.gameMode = GameMode.tossSpin;
        Toss_Spin_UI_Manage();
        show_GamePlay();
        hide_MainMenu();
        Disable_Controll();
        firstTouchBtn_Enable();

    }

    //***************************setting panel connection***************************

    public void Setting_Btn_Clicked_main_Menu()
    {
        show_Setting();
        // Child paths are fixed: the sound pair sits under child 0 of the panel's first child, the
        // music pair under child 0 of its second; both are synced to the stored prefs each time
        // the panel opens.
        settingClick_manageStateOfBtnsSound(Setting_Panel.transform.GetChild(0).GetChild(0).gameObject);
        settingClick_manageStateOfBtnsMusic(Setting_Panel.transform.GetChild(1).GetChild(0).gameObject);

    }

    void settingClick_manageStateOfBtnsSound(GameObject parent) {
        // PlayerPrefs.GetInt returns 0 for a key never saved, so a fresh install shows child 0
        // active and child 1 hidden.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            parent.transform.GetChild(0).gameObject.SetActive(true);
            parent.transform.GetChild(1).gameObject.SetActive(false);

        }
        else
        {
            parent.transform.GetChild(0).gameObject.SetActive(false);
            parent.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    void settingClick_manageStateOfBtnsMusic(GameObject parent)
    {
        // Same rule as the sound pair, read from the "music" key.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            parent.transform.GetChild(0).gameObject.SetActive(true);
            parent.transform.GetChild(1).gameObject.SetActive(false);

        }
        else
        {
            parent.transform.GetChild(0).gameObject.SetActive(false);
            parent.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    public void Enable_Controll()
    {
        // Rotate modes re-enable the animator, set isRotateable, enable WheelRotate and reset it
        // through its static instance; mode none matches neither branch and changes nothing.
        if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
        {
            Spinner_Rotate_Obj.GetComponent<Animator>().enabled = true;
            Spinner_Rotate_Obj.GetComponent<Animator>().SetBool("isRotateable", true);
            Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = true;
            WheelRotate.instance.reset_Wheel_Rotate();

        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            // Toss mode hands the body back to physics and enables the animator on its first
            // child, the object that holds the spinner image.
            Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = false;
            Spinner_Toss_obj.transform.GetChild(0).GetComponent<Animator>().enabled = true;

        }
        

    }

    public void Disable_Controll()
    {
        
        // Unlike Enable_Controll, the wheel's Animator component stays enabled here and only its
        // isRotateable flag is cleared.
        if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
        {
            Spinner_Rotate_Obj.GetComponent<Animator>().SetBool("isRotateable", false);
            Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = false;
            // The wheel is reset on both enable and disable, so each start and each stop begin
            // from WheelRotate's reset state.
            WheelRotate.instance.reset_Wheel_Rotate();

        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = true;

        }
    }

    public void Sound_Btn_Clicked_Setting(GameObject parent)
    {
        // Shows the pair opposite to the one settingClick_manageStateOfBtnsSound shows for the
        // same stored value, the look after switching; the "sound" key is only read here.
        if((PlayerPrefs.GetInt("sound") == 0))
        {
            parent.transform.GetChild(0).gameObject.SetActive(false);
            parent.transform.GetChild(1).gameObject.SetActive(true);

            Sound_Manager.instance.set_sound_on();

        }
        else
        {
            parent.transform.GetChild(0).gameObject.SetActive(true);
            parent.transform.GetChild(1).gameObject.SetActive(false);

            Sound_Manager.instance.set_sound_off();
        }
    }

    public void Music_Btn_Clicked_Setting(GameObject parent)
    {
        // Same toggle for music, checked against the "music" key.
        if ((PlayerPrefs.GetInt("music") == 0))
        {
            parent.transform.GetChild(0).gameObject.SetActive(false);
            parent.transform.GetChild(1).gameObject.SetActive(true);

            Sound_Manager.instance.set_music_on();

        }
        else
        {
            parent.transform.GetChild(0).gameObject.SetActive(true);
            parent.transform.GetChild(1).gameObject.SetActive(false);
            Sound_Manager.instance.set_music_off();
        }
    }

    public void Back_Btn_Clicked_Setting()
    {
        hide_Setting();
    }

    //*********************game Play connection**********

    public void Pause_Btn_Clicked_gamePlay()
    {
        // show_pause mutes music and spinner sound when it opens; the freeze below then turns off
        // all three wheel components in rotate modes or makes the toss body kinematic.
        show_pause();

        if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
        {
            Spinner_Rotate_Obj.GetComponent<Animator>().enabled = false;
            Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = false;
            Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = false;

        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = true;

        }

    }

    //----------inApp coin panel
    public void Purchased_Coin_Btn_Clicked_gamePlay()
    {
        show_InAppCoin();
    }

    public void Purchased_Spinner_Btn_Clicked_gamePlay()
    {
        // show_GamePlay sets isInAppRewardedEnable to true; until then this button does nothing.
        if (Game_Manager.isInAppRewardedEnable)
        {
            show_SpinnerShop();
        }
    }

    public void Rewarded_Video_Btn_Clicked_gamePlay()
    {

        RewardedVideo_Admob.instance.Reward_Video_Show();

    }

    public void Back_Btn_Clicked_spinnerShop()
    {
        hide_SpinnerShop();
    }

    public void Purchased_Coin_Btn_Clicked_spinnerShop()
    {
        show_InAppCoin();
    }

    public void Upgrade_Btn_Clicked_spinnerShop()
    {
        // Only unlocked spinners can be upgraded; with a locked selection the press does nothing,
        // since buying happens through the equip button.
        if (Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getIsUnlock())
        {
            // purchaseThroughCoin gets the upgrade cost and its result picks the path: true
            // upgrades and calls set_Spinner_Property, false opens the coin panel and changes
            // nothing.
            if (Game_Manager.instance.purchaseThroughCoin(Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoinToUpgrade()))
            {
                Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().Upgrade_Spinner();
                Prefrences.instance.set_Spinner_Property();
                
            }
            else
            {
                show_InAppCoin();
            }

            

        }
    }

    

    public void Equip_Btn_Clicked_spinnerShop()
    {
        // Unlocked selection: equip it. Locked selection: the same button tries to buy it at
        // getPrice().
        if (Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getIsUnlock())
        {
            // The shop item's sprite goes to both the wheel and the toss spinner's child image, so
            // either mode shows the equipped look.
            Spinner_Rotate_Obj.GetComponent<Image>().sprite = Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Image>().sprite;
            Spinner_Toss_obj.transform.GetChild(0).GetComponent<Image>().sprite= Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Image>().sprite;
            
            // Must follow the sprite assignment, since set_flare_Lights picks its light from the
            // wheel sprite's name.
            set_flare_Lights();
           
            // Flags are cleared through SliderMenu before the selected spinner is marked, so the
            // new mark is not cleared with the rest.
            SliderMenu.instance.set_isEquiped_false_for_all();
            Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().setIsEquip(true);
            equip_img.sprite = equip_de_selected[1];
            equip_img.GetComponent<Animator>().SetBool("isBlink", false);
            
        }
        else
        {
            // A successful purchase only unlocks: the equip button turns to sprite [0] and blinks,
            // and a second press equips.
            if (Game_Manager.instance.purchaseThroughCoin(Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getPrice()))
            {
                equip_img.sprite = equip_de_selected[0];
                unlockToUpgrade_img.sprite = unlockToUpgrade_sprite[1];
                Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().setIsUnlock(true);
                equip_img.GetComponent<Animator>().SetBool("isBlink", true);
            }
            else
            {
                show_InAppCoin();
            }
        }

        // Called after every press whichever branch ran, including a failed purchase.
        Prefrences.instance.set_Spinner_Property();

    }

    void set_flare_Lights()
    {
        // All light children are switched off first, so at most one stays on; a sprite name
        // outside "_1" to "_24" leaves them all off.
        for (int i = 0; i < Spinner_Rotate_Obj.transform.childCount; i++)
        {
            Spinner_Rotate_Obj.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The sprite name picks the case: "_N" lights child N-1 and stores N-1 in lightIndex, e.g.
        // a sprite named "_5" lights child 4 and sets lightIndex to 4.
        switch (Spinner_Rotate_Obj.GetComponent<Image>().sprite.name)
        {
            case "_1":
                Spinner_Rotate_Obj.transform.GetChild(0).gameObject.SetActive(true);
                lightIndex = 0;
                break;
            case "_2":
                Spinner_Rotate_Obj.transform.GetChild(1).gameObject.SetActive(true);
                lightIndex = 1;
                break;
            case "_3":
                Spinner_Rotate_Obj.transform.GetChild(2).gameObject.SetActive(true);
                lightIndex = 2;
                break;
            case "_4":
                Spinner_Rotate_Obj.transform.GetChild(3).gameObject.SetActive(true);
                lightIndex = 3;
                break;
            case "_5":
                Spinner_Rotate_Obj.transform.GetChild(4).gameObject.SetActive(true);
                lightIndex = 4;
                break;
            case "_6":
                Spinner_Rotate_Obj.transform.GetChild(5).gameObject.SetActive(true);
                lightIndex = 5;
                break;
            case "_7":
                Spinner_Rotate_Obj.transform.GetChild(6).gameObject.SetActive(true);
                lightIndex = 6;
                break;
            case "_8":
                Spinner_Rotate_Obj.transform.GetChild(7).gameObject.SetActive(true);
                lightIndex = 7;
                break;
            case "_9":
                Spinner_Rotate_Obj.transform.GetChild(8).gameObject.SetActive(true);
                lightIndex = 8;
                break;
            case "_10":
                Spinner_Rotate_Obj.transform.GetChild(9).gameObject.SetActive(true);
                lightIndex = 9;
                break;
            case "_11":
                Spinner_Rotate_Obj.transform.GetChild(10).gameObject.SetActive(true);
                lightIndex = 10;
                break;
            case "_12":
                Spinner_Rotate_Obj.transform.GetChild(11).gameObject.SetActive(true);
                lightIndex = 11;
                break;
            case "_13":
                Spinner_Rotate_Obj.transform.GetChild(12).gameObject.SetActive(true);
                lightIndex = 12;
                break;
            case "_14":
                Spinner_Rotate_Obj.transform.GetChild(13).gameObject.SetActive(true);
                lightIndex = 13;
                break;
            case "_15":
                Spinner_Rotate_Obj.transform.GetChild(14).gameObject.SetActive(true);
                lightIndex = 14;
                break;
            case "_16":
                Spinner_Rotate_Obj.transform.GetChild(15).gameObject.SetActive(true);
                lightIndex = 15;
                break;
            case "_17":
                Spinner_Rotate_Obj.transform.GetChild(16).gameObject.SetActive(true);
                lightIndex = 16;
                break;
            case "_18":
                Spinner_Rotate_Obj.transform.GetChild(17).gameObject.SetActive(true);
                lightIndex = 17;
                break;
            case "_19":
                Spinner_Rotate_Obj.transform.GetChild(18).gameObject.SetActive(true);
                lightIndex = 18;
                break;
            case "_20":
                Spinner_Rotate_Obj.transform.GetChild(19).gameObject.SetActive(true);
                lightIndex = 19;
                break;
            case "_21":
                Spinner_Rotate_Obj.transform.GetChild(20).gameObject.SetActive(true);
                lightIndex = 20;
                break;
            case "_22":
                Spinner_Rotate_Obj.transform.GetChild(21).gameObject.SetActive(true);
                lightIndex = 21;
                break;
            case "_23":
                Spinner_Rotate_Obj.transform.GetChild(22).gameObject.SetActive(true);
                lightIndex = 22;
                break;
            case "_24":
                Spinner_Rotate_Obj.transform.GetChild(23).gameObject.SetActive(true);
                lightIndex = 23;
                break;
        }
    }

   

    //--------------end spinner shop connection------------

    //*****************pause connection******************

    public void Resume_Btn_Clicked_pause()
    {
        hide_pause();
        // The wheel's SwipeManager is re-enabled in every mode, before the started-play check.
        Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = true;
        // An active firstTouchBtn means play has not started, so the spinner stays as
        // Disable_Controll left it.
        if (firstTouchBtn.activeSelf == false)
        {
            if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
            {
                Spinner_Rotate_Obj.GetComponent<Animator>().enabled = true;
                Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = true;

            }
            else if (Game_Manager.gameMode == GameMode.tossSpin)
            {
                Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = false;

            }
        }
    }

    public void Menu_btn_Clicked_pause()
    {
        // hide_pause unmutes and removes the native ad before show_MainMenu switches the canvas,
        // sets mode none and starts menu music.
        hide_pause();
        show_MainMenu();
        hide_GamePlay();
        Sound_Manager.instance.spinner_stop();
    }

    public void Back_Btn_Clicked_pause()
    {
        // Back on the pause panel behaves exactly like Resume.
        Resume_Btn_Clicked_pause();
    }

    public void Back_Btn_Clicked_complete()
    {
        // show_MainMenu sets the mode to none first, so reset_Text_UI below matches no mode branch
        // and leaves heighestScore as it was while time, coins, score and level are refreshed.
        show_MainMenu();
        hide_complete();
        reset_Text_UI();
        Game_Manager.instance.GameStart_false();
    }
    //*******************InApp Coin connection************************
    public void Coin_Purchased_Btn_Clicked_inAppCoin(int noOfCoinClicked)
    {

        switch (noOfCoinClicked)
        {
            case 1: break;
            case 2: break;
            case 3: break;
            case 4: break;
            case 5: break;
            case 6: break;

        }

    }

    public void Cross_Btn_Clicked_inAppCoin()
    {
        hide_InAppCoin();
    }

    public void Quit_Btn_Clicked_mainMenu()
    {
        show_Quit();
    }

    public void No_Btn_Clicked_Quit()
    {
        hide_Quit();
    }

    public void Yes_btn_Clicked_Quit()
    {
        // Application.Quit is ignored when running in the Unity editor.
        Application.Quit();
    }

    public void show_Complete(int score, int highestScore, bool isRecord)
    {
        // Adding string.Empty turns the int into its decimal text, e.g. 1250 becomes "1250".
        score_Complete.text = score + string.Empty;
        highestScore_Complete.text = highestScore + string.Empty;
        // isRecord comes from the caller; this only shows the badge and plays the record sound.
        if (isRecord)
        {
            newRecord.SetActive(true);
            Sound_Manager.instance.newRecordSound_play();
        }
        else
        {
            newRecord.SetActive(false);
        }
        // show_complete switches the canvas back to overlay and runs the completion sound and ads
        // before the gameplay panel is hidden.
        show_complete();
        hide_GamePlay();

    }

    public void Share_Btn_Clicked_mainMenu()
    {
        
    }

    //***********reset all text while starting **************

    public void reset_Text_UI()
    {
        // Writes "0/min" and the values returned by Game_Manager's reset calls, so this both
        // resets game state and redraws it.
        rotatePerMin_Update_On_UI(0.0f);
        remainingTime.text = Game_Manager.instance.reset_Time_Left() + string.Empty;
        Coins_Update_On_UI(Game_Manager.instance.getCoin());
        Score_Update_On_UI(Game_Manager.instance.reset_Score());
        // The highest score shown is the record of the current mode; with mode none the text is
        // left unchanged.
        if(Game_Manager.gameMode == GameMode.onTime)
        {
            heighestScore.text = Game_Manager.instance.get_Highest_Score_time() + string.Empty;
        }
        else if (Game_Manager.gameMode == GameMode.freeSpin)
        {
            heighestScore.text = Game_Manager.instance.get_Highest_Score_free() + string.Empty;
        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            heighestScore.text = Game_Manager.instance.get_Highest_Score_toss() + string.Empty;
        }
        levelTxt.text = "Level " + Game_Manager.instance.getLevel();
        levelSlider.value = Game_Manager.instance.get_level_sliderValue();
        Game_Manager.instance.coinPrefeb_disable();
        // Ends with GameStart_false, so every call, including from the mode setup helpers, also
        // clears the started flag.
        Game_Manager.instance.GameStart_false();
    }

    //**************mode related UI manage*************

    void Time_Spin_UI_Manage()
    {
        // Turning each object off and on again makes Unity run OnDisable and OnEnable and restart
        // its Animator even if it was already active, so entry animations replay each time the
        // mode opens.
        for (int i = 0; i < timeSpin_obj_Show.Length; i++)
        {
            timeSpin_obj_Show[i].SetActive(false);
            timeSpin_obj_Show[i].SetActive(true);
        }
        for (int i = 0; i < timeSpin_obj_Hide.Length; i++)
        {
            timeSpin_obj_Hide[i].SetActive(false);
        }
        reset_Text_UI();
        // Only the time mode starts the countdown, after the reset has written the fresh time.
        Game_Manager.instance.time_Left_Start();
    }

    void Free_Spin_UI_Manage()
    {
        for (int i = 0; i < freeSpin_obj_Show.Length; i++)
        {
            freeSpin_obj_Show[i].SetActive(false);
            freeSpin_obj_Show[i].SetActive(true);
        }
        for (int i = 0; i < freeSpin_obj_Hide.Length; i++)
        {
            freeSpin_obj_Hide[i].SetActive(false);
        }
        reset_Text_UI();
    }

    void Toss_Spin_UI_Manage()
    {
        // Same restart-and-hide pattern for toss mode objects, with no countdown.
        for (int i = 0; i < tossSpin_obj_Show.Length; i++)
        {
            tossSpin_obj_Show[i].SetActive(false);
            tossSpin_obj_Show[i].SetActive(true);
        }
        for (int i = 0; i < tossSpin_obj_Hide.Length; i++)
        {
            tossSpin_obj_Hide[i].SetActive(false);
        }
        reset_Text_UI();
    }
    
    //*************dynamic changes of text in runtime*************

    public void Coins_Update_On_UI(int coins)
    {
        // All coin displays get the same number; an empty array updates nothing.
        for (int i = 0; i < coinsText.Length; i++)
        {
            coinsText[i].text = coins + string.Empty;
        }
    }

    public void Score_Update_On_UI(int score)
    {
        for (int i = 0; i < ScoreText.Length; i++)
        {
            ScoreText[i].text = score + string.Empty;
        }
    }


    public void Time_Left_Update_On_UI(float timeLeft)
    {
        // The float is widened to double and rounded to two decimals, e.g. 12.3456 shows as 12.35.
        remainingTime.text = Math.Round(timeLeft, 2) + string.Empty;
    }

    public void rotatePerMin_Update_On_UI(float rotate)
    {
        // The sign is dropped before rounding, so a reverse spin of -123.6 shows "124/min";
        // Mathf.RoundToInt sends halves to the even number, so 2.5 gives 2.
        rotatePerMin.text = Mathf.RoundToInt(Mathf.Abs(rotate))+"/min";
    }

    public void Level_Slider_Update_On_UI(int level, int sliderValue)
    {
        levelSlider.value = sliderValue;
        levelTxt.text = "Level " + level;
    }

    public void addCoinText_Enable(int coin)
    {
        // The amount shows with a plus sign, e.g. 15 as "+15", and stays visible until
        // addCoinText_Disable.
        addCoinText.text = "+" + coin;
        addCoinText.gameObject.SetActive(true);
    }

    public void addCoinText_Disable()
    {
        addCoinText.gameObject.SetActive(false);
    }



    //**main menu show and hide**
    void show_MainMenu()
    {

        // The canvas holding the shop panel returns to ScreenSpaceOverlay, undoing the
        // ScreenSpaceCamera mode that show_GamePlay sets for rotate modes.
        Spinner_Shop_Panel.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        mainMenu_Panel.SetActive(true);
        // With mode none, the controls, coin panel and shop helpers skip their spinner branches
        // while in the menu.
        Game_Manager.gameMode = GameMode.none;

        Sound_Manager.instance.mainMenuMusic_play();

        Sound_Manager.instance.spinner_stop();

        // The first call with the static flag unset only sets it, so no interstitial follows that
        // display; every later call shows one.
        if (AdsManager.isFirstTimeAdsShow!=true)
        {
            AdsManager.isFirstTimeAdsShow = true;
            
        }
        else
        {
            AdsManager.Instance.ShowInterstitial();
            
        }
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeaddLarge();
    }

    void hide_MainMenu()
    {
        mainMenu_Panel.SetActive(false);      
    }

    //**main loading panle**
    void show_Loading()
    {
        // The loading panel comes with a top smart banner and native ad; hide_Loading hides the
        // banner and destroys the native ad.
        Loading_Panel.SetActive(true);
        AdsManager.Instance.ShowSmartBannerAtTop();
        AdsManager.Instance.nativeaddLarge();
    }
    void hide_Loading()
    {
        Loading_Panel.SetActive(false);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();
    }


    //**setting panel**

    void show_Setting()
    {
        
            // The large native ad is requested on every opening of settings.
            Setting_Panel.SetActive(true);
            AdsManager.Instance.nativeaddLarge();
        }

    void hide_Setting()
    {
        Setting_Panel.SetActive(false);
    }

    //**inApp Coin panel**
    void show_InAppCoin()
    {
        InApp_coin_Panel.SetActive(true);

        // The spinner is frozen while the coin panel is open: wheel components off in rotate
        // modes, kinematic body in toss mode.
        if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
        {
            Spinner_Rotate_Obj.GetComponent<Animator>().enabled = false;
            Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = false;
            Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = false;

        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = true;

        }
        // Music and spinner sound are muted only when the coin panel opens from outside the shop.
        if (Spinner_Shop_Panel.active == false)
        {
            Sound_Manager.instance.music_mute(true);
            Sound_Manager.instance.spinner_mute(true);
        }
    }

    void hide_InAppCoin()
    {
        InApp_coin_Panel.SetActive(false);
        // With the shop still open beneath, controls are left frozen and only sound is restored.
        if (Spinner_Shop_Panel.activeSelf == false)
        {
            // Play already started: restore the mode's full controls. Still waiting on first
            // touch: wake only the wheel's Animator and SwipeManager, as show_GamePlay does.
            if (firstTouchBtn.activeSelf == false)
            {
                if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
                {
                    Spinner_Rotate_Obj.GetComponent<Animator>().enabled = true;
                    Spinner_Rotate_Obj.GetComponent<WheelRotate>().enabled = true;
                    Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = true;

                }
                else if (Game_Manager.gameMode == GameMode.tossSpin)
                {
                    Spinner_Toss_obj.GetComponent<Rigidbody2D>().isKinematic = false;

                }
            }
            else
            {
                Spinner_Rotate_Obj.GetComponent<Animator>().enabled = true;
                Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = true;
            }
        }

        // Sound, music and spinner are all unmuted whatever branch ran, including when the panel
        // was opened from the shop.
        Sound_Manager.instance.sound_mute(false);
        Sound_Manager.instance.music_mute(false);
        Sound_Manager.instance.spinner_mute(false);
    }

    //**game play panel**
    void show_GamePlay()
    {
        GamePlay_Panel.SetActive(true);
        // Rotate modes switch the canvas to ScreenSpaceCamera and enable swipe and animation on
        // the wheel; toss mode leaves both as they are.
        if (Game_Manager.gameMode == GameMode.freeSpin || Game_Manager.gameMode == GameMode.onTime)
        {
            Spinner_Shop_Panel.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = true;
            Spinner_Rotate_Obj.GetComponent<Animator>().enabled = true;
        }

        // Opens the gate checked by Purchased_Spinner_Btn_Clicked_gamePlay; nothing in this class
        // sets it back to false.
        Game_Manager.isInAppRewardedEnable = true;
        Sound_Manager.instance.gamePlayMusic_play();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.Nativealargedestroy();
        
    }

    void hide_GamePlay()
    {
        GamePlay_Panel.SetActive(false);
    }

    //**complete panel**
    void show_complete()
    {
        // Overlay mode again, as in show_MainMenu, before the complete panel and its ads are
        // shown.
        Spinner_Shop_Panel.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        Complete_Panel.SetActive(true);
        Sound_Manager.instance.completeSound_play();
        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowSmartBannerAtTop();
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.Level_Complete_Ads();

    }

    void hide_complete()
    {
        Complete_Panel.SetActive(false);
    }

    //**pause panel**
    void show_pause()
    {
        // When Game_Manager.isPauseShouldShow is false, no panel opens, nothing is muted and no
        // ads run.
        if(Game_Manager.isPauseShouldShow)
        {
            Pause_Panel.SetActive(true);
            Sound_Manager.instance.music_mute(true);
            Sound_Manager.instance.spinner_mute(true);
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.Game_Pause_Ads();
        }
        
    }

    void hide_pause()
    {

        // Unmuting and destroying the native ad run every time, even if show_pause had not opened
        // the panel.
        Pause_Panel.SetActive(false);
        Sound_Manager.instance.music_mute(false);
        Sound_Manager.instance.spinner_mute(false);
        AdsManager.Instance.Nativealargedestroy();
    }

    //**spiiner shop panel**
    void show_SpinnerShop()
    {
        // The shop renders in overlay mode; in rotate modes swipe is cut and, while the gameplay
        // panel is active, the wheel object is hidden.
        Spinner_Shop_Panel.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        Spinner_Shop_Panel.SetActive(true);
        if (Game_Manager.gameMode == GameMode.freeSpin || Game_Manager.gameMode == GameMode.onTime)
        {
            Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = false;
        }
        if (GamePlay_Panel.activeSelf)
        {
            if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
            {
                Spinner_Rotate_Obj.SetActive(false);
            }
        }

        



    }

    void hide_SpinnerShop()
    {
        // Rotate modes get the camera canvas and swipe back before the panel closes; the wheel
        // reappears only while the gameplay panel is active, undoing show_SpinnerShop.
        if (Game_Manager.gameMode == GameMode.freeSpin || Game_Manager.gameMode == GameMode.onTime)
        {
            Spinner_Shop_Panel.transform.parent.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            Spinner_Rotate_Obj.GetComponent<SwipeManager>().enabled = true;
        }
        Spinner_Shop_Panel.SetActive(false);
        if (GamePlay_Panel.activeSelf)
        {
            if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
            {
                Spinner_Rotate_Obj.SetActive(true);
            }
        }
        

    }

    //**Quit Game Panel**
    void show_Quit()
    {
        Quit_Panel.SetActive(true);
        AdsManager.Instance.Quit_Press_Ads();
        AdsManager.Instance.nativeaddLarge();
    }

    void hide_Quit()
    {
        Quit_Panel.SetActive(false);
    }

    //---------------------UI Alteration when Game start-------------------------
    public void firstTouchBtn_Enable()
    {
        firstTouchBtn.SetActive(true);
        // Child 0 is the prompt for rotate modes and child 1 for toss; with mode none only the
        // button itself is activated.
        if (Game_Manager.gameMode == GameMode.onTime || Game_Manager.gameMode == GameMode.freeSpin)
        {
            firstTouchBtn.transform.GetChild(0).gameObject.SetActive(true);
            firstTouchBtn.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (Game_Manager.gameMode == GameMode.tossSpin)
        {
            firstTouchBtn.transform.GetChild(0).gameObject.SetActive(false);
            firstTouchBtn.transform.GetChild(1).gameObject.SetActive(true);
        }

        inAppSpinner.SetActive(true);
        rewardedVideo.SetActive(true);

        // Both side buttons are activated with reverse false; firstTouchBtn_Disable sets reverse
        // true without deactivating them.
        inAppSpinner.GetComponent<Animator>().SetBool("reverse", false);
        rewardedVideo.GetComponent<Animator>().SetBool("reverse", false); ;

    }

    public void firstTouchBtn_Disable()
    {
        // Both prompt children are hidden as well, so the next firstTouchBtn_Enable picks its
        // child from a known state.
        firstTouchBtn.SetActive(false);
        firstTouchBtn.transform.GetChild(0).gameObject.SetActive(false);
        firstTouchBtn.transform.GetChild(1).gameObject.SetActive(false);

        inAppSpinner.GetComponent<Animator>().SetBool("reverse", true);
        rewardedVideo.GetComponent<Animator>().SetBool("reverse", true);

        

    }

    //************private methods working when Selecting New Spinner ****************

    public void setSpinnerProperty(int inertialSlider, int inertialNext, int dampingSlider, int dampingNext, int coinSlider, int coinNext, int coinToUpgrade, int levelToUpgrade, bool isUnlocked,bool isEquiped)
    {
        // Each of the three rows (inertia, damping, coin) follows one path: row child, slider at
        // its child 0, current value text under the slider, "+next" text under that; e.g.
        // inertialSlider 3 and inertialNext 2 give slider 3, "3" and "+2".
        spinnerProperty.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Slider>().value = inertialSlider;
        spinnerProperty.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = inertialSlider + string.Empty;
        spinnerProperty.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "+" + inertialNext + string.Empty;
        spinnerProperty.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Slider>().value = dampingSlider;
        spinnerProperty.transform.GetChild(1).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = dampingSlider + string.Empty;
        spinnerProperty.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "+" + dampingNext + string.Empty;
        spinnerProperty.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Slider>().value = coinSlider;
        spinnerProperty.transform.GetChild(2).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = coinSlider + string.Empty;
        spinnerProperty.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = "+" + coinNext + string.Empty;
        // The level label is written on child 1 of the selected shop item, not on this panel.
        Game_Manager.instance.get_selectedSpinnerProperty().transform.GetChild(1).GetComponent<Text>().text = "LEVEL " + levelToUpgrade;
        upgradeCoinTxt.text = coinToUpgrade + string.Empty;

        // Equip state is set first because the unlock check below can overwrite it.
        if (isEquiped)
        {
            equip_img.sprite = equip_de_selected[1];
            equip_img.GetComponent<Animator>().SetBool("isBlink", false);
        }
        else
        {
            equip_img.sprite = equip_de_selected[0];
            equip_img.GetComponent<Animator>().SetBool("isBlink", true);
        }


        // Unlocked: upgrade sprite [1] with its child shown and the price tag hidden; on the shop
        // item, child 0 is hidden and the level label shown.
        if (Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getIsUnlock())
        {
            unlockToUpgrade_img.sprite = unlockToUpgrade_sprite[1];
            unlockToUpgrade_img.transform.GetChild(0).gameObject.SetActive(true);
            equip_img.transform.GetChild(0).gameObject.SetActive(false);
            Game_Manager.instance.get_selectedSpinnerProperty().transform.GetChild(0).gameObject.SetActive(false);
            Game_Manager.instance.get_selectedSpinnerProperty().transform.GetChild(1).gameObject.SetActive(true);

        }
        else
        {
            // Locked: whatever isEquiped said, the equip button turns to sprite [2] with the price
            // from getPrice() and no blinking, and the upgrade image to sprite [0].
            unlockToUpgrade_img.sprite = unlockToUpgrade_sprite[0];
            unlockToUpgrade_img.transform.GetChild(0).gameObject.SetActive(false);
            equip_img.sprite = equip_de_selected[2];
            equip_img.transform.GetChild(0).gameObject.SetActive(true);
            equip_img.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Text>().text = Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getPrice() + string.Empty;
            equip_img.GetComponent<Animator>().SetBool("isBlink", false);

        }
    }

    public GameObject getGamePlayPanel()
    {
        return GamePlay_Panel;
    }

    public void set_equiped_spinner_sprite(Sprite sprite)
    {
        // Same sprite update as the equip path, without touching equip flags or prefs;
        // set_flare_Lights then picks the light from the new sprite name.
        Spinner_Rotate_Obj.GetComponent<Image>().sprite = sprite;
        Spinner_Toss_obj.transform.GetChild(0).GetComponent<Image>().sprite = sprite;
        set_flare_Lights();

    }

}
