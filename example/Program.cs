/*
 * The host's part for the game's scripts on the engine stand-in: builds the scene's objects in
 * code, runs the frames, turns typed commands into touches and button clicks, and prints what the
 * screen shows after each command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Canvas whose direct children Show lists as panels. Build sets it, so Show and Command need
    /// Build to have run first.
    /// </summary>
    static GameObject canvas;
    /// <summary>
    /// Maps each command word to two things: the object that must be active in the hierarchy for
    /// the word to work, and the action that receives the command's argument.
    /// </summary>
    static Dictionary<string, (GameObject on, Action<string> click)> buttons;
    /// <summary>
    /// Maps swipe arguments to unit vectors. A word not in this table makes a swipe command fall
    /// through to the help text.
    /// </summary>
    static readonly Dictionary<string, Vector2> directions = new Dictionary<string, Vector2> { { "up", Vector2.up }, { "down", new Vector2(0, -1) }, { "left", Vector2.left }, { "right", Vector2.right } };

    /// <summary>
    /// Hangs the object under its parent before setting its own flag. An object under an inactive
    /// parent therefore stays inactive in the hierarchy whatever its own flag is.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    static Text MakeText(string name, GameObject parent, string text, bool active = true)
    {
        Text t = Make(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// cycle is the number of seconds between event calls at pace 1, and the pace comes from the
    /// speedParameter float. With speedParameter null the pace is fixed at 1 and Show prints no
    /// speed line. For example, cycle 1 with mySpeed at 2 calls each event twice a second.
    /// </summary>
    static Animator MakeAnimator(GameObject o, float cycle, string speedParameter, params string[] events)
    {
        Animator a = o.AddComponent<Animator>();
        a.cycle = cycle;
        a.speedParameter = speedParameter;
        a.events = events;
        return a;
    }

    /// <summary>
    /// Adds a box collider of width by height centred on (x, y); the bottom wall at y = -6 with
    /// height 1 covers y from -6.5 to -5.5. Walls get no Rigidbody2D, so the physics reports an
    /// overlap only when a body such as the toss spinner meets them.
    /// </summary>
    static GameObject MakeWall(string name, GameObject parent, float x, float y, float width, float height)
    {
        GameObject wall = Make(name, parent);
        wall.transform.position = new Vector3(x, y);
        wall.AddComponent<Collider2D>().size = new Vector2(width, height);
        return wall;
    }

    // Spinner stats: inertia, its step, damping, its step, coin, its step, max speed, upgrade price, price.
    static readonly int[][] spinnerStats =
    {
        new[] { 10, 2, 20, 2, 10, 1, 20, 100, 0 },
        new[] { 15, 2, 25, 2, 15, 2, 25, 200, 500 },
        new[] { 20, 3, 30, 3, 20, 2, 30, 300, 1000 },
        new[] { 30, 3, 40, 3, 30, 3, 40, 500, 2000 },
    };

    /// <summary>
    /// Builds the whole scene under one inactive root and wires every field before activating it,
    /// then runs one frame. Command and Show depend on the buttons table and the canvas left
    /// behind.
    /// </summary>
    public static void Build()
    {
        // The root stays off until every field below is set. AddComponent sends Awake and OnEnable
        // only to scripts on objects active in the hierarchy, so the scripts first hear of the
        // scene at the SetActive(true) call near the end.
        GameObject root = Make("Scene", null, false);
        Game_Manager game = Make("Game_Manager", root).AddComponent<Game_Manager>();
        game.unlockFidgetLevel = new[] { 1, 2, 3, 5 };
        UI_Manager ui = Make("UI_Manager", root).AddComponent<UI_Manager>();

        GameObject soundObj = Make("Sound_Manager", root);
        Sound_Manager sound = soundObj.AddComponent<Sound_Manager>();
        // The three sources become children in this order, which GetChild(1) and the audio lines
        // of Show rely on. Only music plays on awake, so it alone starts when the root turns on.
        foreach (string n in new[] { "sound", "music", "spinner" })
        {
            Make(n, soundObj).AddComponent<AudioSource>().playOnAwake = n == "music";
        }
        sound.music_menu = new AudioClip("menu_music", 30);
        sound.music_gamePlay = new AudioClip("gameplay_music", 30);
        sound.coinSound = new AudioClip("coin", 0.2f);
        sound.completeSound = new AudioClip("complete", 1.5f);
        sound.newRecordSound = new AudioClip("new_record", 1.5f);
        sound.buttonClickSound = new AudioClip("click", 0.1f);
        sound.timeDownSound = new AudioClip("time_down", 1);
        sound.upgradeLevel = new AudioClip("level_up", 1);
        sound.tossModeClickSpinner = new AudioClip("toss_click", 0.2f);
        sound.tossModeTouchOnWall = new AudioClip("toss_wall", 0.2f);
        sound.spinner_start_sound = new AudioClip("spinner_start", 1);
        sound.spinner_continue_sound = new AudioClip("spinner_continue", 2);
        sound.spinner_end_sound = new AudioClip("spinner_end", 2);
        AudioSource music = soundObj.transform.GetChild(1).GetComponent<AudioSource>();
        music.clip = sound.music_menu;
        // Looping keeps isPlaying true past the clip's 30-second length.
        music.loop = true;

        Make("SliderMenu", root).AddComponent<SliderMenu>();
        canvas = Make("Canvas", root);
        canvas.AddComponent<Canvas>();

        // Panels are the canvas's children in creation order, which is also the order Show prints
        // them. The main menu is the only panel made active, so the first screen shows just it.
        GameObject menu = ui.mainMenu_Panel = Make("MainMenu_Panel", canvas);
        GameObject menuSpinner = Make("Menu_Spinner", menu);
        menuSpinner.AddComponent<SwipeManage_mainMenuSpinner>();
        // The three parts are all direct children of the menu spinner. Each gets an animator paced
        // by mySpeed with no events, so Show prints a speed for each and nothing fires.
        foreach (string n in new[] { "fidget_parent", "child", "child_child" })
        {
            GameObject part = Make(n, menuSpinner);
            MakeAnimator(part, 1, "mySpeed");
            part.AddComponent<Supporting_Functions>();
        }

        GameObject settings = ui.Setting_Panel = Make("Setting_Panel", canvas, false);
        foreach (string n in new[] { "Sound", "Music" })
        {
            // Each setting is built as n / n_Switch / {Off, On}. The sound and music commands pass
            // the switch reached through GetChild(0).GetChild(0) and GetChild(1).GetChild(0) of
            // this panel.
            GameObject toggle = Make(n + "_Switch", Make(n, settings));
            MakeText("Off", toggle, n + " off");
            MakeText("On", toggle, n + " on");
        }

        GameObject coinPanel = ui.InApp_coin_Panel = Make("InApp_coin_Panel", canvas, false);

        GameObject play = ui.GamePlay_Panel = Make("GamePlay_Panel", canvas, false);
        ui.ScoreText = new[] { MakeText("Score", play, "0") };
        ui.heighestScore = MakeText("Best", play, "0");
        ui.levelTxt = MakeText("Level", play, "Level 1");
        ui.levelSlider = Make("Level_Slider", play).AddComponent<Slider>();
        GameObject timeGroup = Make("Time_Group", play);
        ui.remainingTime = MakeText("Time_Left", timeGroup, "20");
        GameObject speedGroup = Make("Speed_Group", play);
        ui.rotatePerMin = MakeText("Speed", speedGroup, "0/min");
        ui.firstTouchBtn = Make("First_Touch_Btn", play);
        MakeText("Swipe_Hint", ui.firstTouchBtn, "Swipe to spin");
        MakeText("Tap_Hint", ui.firstTouchBtn, "Tap to start");
        ui.inAppSpinner = Make("Spinner_Shop_Btn", play);
        MakeAnimator(ui.inAppSpinner, 1, null);
        ui.rewardedVideo = Make("Video_Btn", play);
        MakeAnimator(ui.rewardedVideo, 1, null);
        // The coin prefab starts inactive. Once turned on, its animator calls Self_Active_False
        // once per one-second cycle. Its Add_Coin text stays hidden until that text is turned on
        // as well.
        game.coinPrefeb = Make("Coin_Prefab", play, false);
        MakeAnimator(game.coinPrefeb, 1, null, "Self_Active_False");
        game.coinPrefeb.AddComponent<Supporting_Functions>();
        ui.addCoinText = MakeText("Add_Coin", game.coinPrefeb, "+0", false);

        // This is the spinner on the time and free screens. At pace mySpeed its animator calls
        // addScore and increse_Slider_Value once per one-second cycle, so a speed of 3 calls each
        // three times a second.
        GameObject rotate = ui.Spinner_Rotate_Obj = Make("Spinner_Rotate", play);
        rotate.AddComponent<Image>().sprite = new Sprite("_1");
        MakeAnimator(rotate, 1, "mySpeed", "addScore", "increse_Slider_Value");
        rotate.AddComponent<WheelRotate>();
        rotate.AddComponent<SwipeManager>();
        // Makes one lights group per spinner, _1 to _4, with only _1 on. Each group holds two
        // Light objects whose Glow image starts fully transparent.
        for (int i = 1; i <= spinnerStats.Length; i++)
        {
            GameObject lights = Make("_" + i, rotate, i == 1);
            for (int l = 0; l < 2; l++)
            {
                Make("Glow", Make("Light", lights)).AddComponent<Image>().color = new Color(1, 1, 1, 0);
            }
        }

        GameObject toss = Make("Toss_Group", play);
        GameObject tossSpinner = ui.Spinner_Toss_obj = Make("Toss_Spinner", toss);
        tossSpinner.tag = "player_Spinner";
        // Kinematic, so the physics step leaves the body in place until isKinematic is cleared.
        // Having a body is also what makes its overlaps with the walls send OnTriggerEnter2D to
        // both sides.
        Rigidbody2D body = tossSpinner.AddComponent<Rigidbody2D>();
        body.isKinematic = true;
        body.mass = 0.02f;
        tossSpinner.AddComponent<Collider2D>();
        tossSpinner.AddComponent<Toss_Mode>().spinnerPosition = tossSpinner.transform;
        GameObject tossImage = Make("Toss_Spinner_Image", tossSpinner);
        tossImage.AddComponent<Image>().sprite = new Sprite("_1");
        // Starts disabled. When enabled it has no speed parameter, so its 0.5-second cycle calls
        // both events twice a second.
        MakeAnimator(tossImage, 0.5f, null, "addScore", "increse_Slider_Value").enabled = false;
        tossImage.AddComponent<Supporting_Functions>();
        // SendMessage reaches only scripts, so of the four walls only the bottom one, with its
        // Supporting_Functions, can act on OnTriggerEnter2D.
        MakeWall("Botton_Collider", toss, 0, -6, 1000, 1).AddComponent<Supporting_Functions>();
        MakeWall("Top_Collider", toss, 0, 6, 1000, 1);
        MakeWall("Left_Collider", toss, -4, 0, 1, 1000);
        MakeWall("Right_Collider", toss, 4, 0, 1, 1000);

        // Lists what each mode's screen shows and hides: the rotating spinner and speed in time
        // and free mode, the time group only in time mode, and the toss group only in toss mode.
        ui.timeSpin_obj_Show = new[] { rotate, speedGroup, timeGroup };
        ui.timeSpin_obj_Hide = new[] { toss };
        ui.freeSpin_obj_Show = new[] { rotate, speedGroup };
        ui.freeSpin_obj_Hide = new[] { timeGroup, toss };
        ui.tossSpin_obj_Show = new[] { toss };
        ui.tossSpin_obj_Hide = new[] { rotate, speedGroup, timeGroup };

        GameObject complete = ui.Complete_Panel = Make("Complete_Panel", canvas, false);
        ui.score_Complete = MakeText("Score", complete, "0");
        ui.highestScore_Complete = MakeText("Best", complete, "0");
        ui.newRecord = MakeText("New_Record", complete, "New record!", false).gameObject;

        GameObject pause = ui.Pause_Panel = Make("Pause_Panel", canvas, false);

        GameObject shop = ui.Spinner_Shop_Panel = Make("SpinnerShop_Panel", canvas, false);
        shop.AddComponent<Supporting_Functions>();
        GameObject spinners = Make("Spinners", shop);
        GameObject[] spinnerParent = new GameObject[spinnerStats.Length];
        for (int i = 0; i < spinnerStats.Length; i++)
        {
            int[] v = spinnerStats[i];
            GameObject s = spinnerParent[i] = Make("Spinner_" + (i + 1), spinners);
            s.AddComponent<Image>().sprite = new Sprite("_" + (i + 1));
            Spinner stats = s.AddComponent<Spinner>();
            // The spinnerStats columns are read in order. Spinner_2, for example, gets inertia 15
            // step 2, damping 25 step 2, coin 15 step 2, max speed 25, upgrade cost 200 and price
            // 500.
            stats.inertia = v[0]; stats.inertia_next = v[1]; stats.damping = v[2]; stats.damping_next = v[3];
            stats.coin = v[4]; stats.coin_next = v[5]; stats.maxSpeed = v[6]; stats.coinToUpgrade = v[7]; stats.price = v[8];
            // Only the first spinner starts unlocked and equipped. Its Level text shows and its
            // Lock text is hidden, the reverse of the others.
            stats.isUnlock = stats.isEquip = i == 0;
            MakeText("Lock", s, "Locked", i > 0);
            MakeText("Level", s, "LEVEL 1", i == 0);
        }
        ui.spinnerProperty = Make("Properties", shop);
        foreach (string n in new[] { "Inertia", "Damping", "Coin" })
        {
            GameObject slider = Make(n + "_Slider", Make(n, ui.spinnerProperty));
            slider.AddComponent<Slider>();
            // Each property is built as n / n_Slider / n text / n_Next text, so Show prints the
            // slider's value and then the current and next texts.
            MakeText(n + "_Next", MakeText(n, slider, "0").gameObject, "+0");
        }
        ui.unlockToUpgrade_img = Make("Upgrade_Btn", shop).AddComponent<Image>();
        ui.upgradeCoinTxt = MakeText("Upgrade_Price", ui.unlockToUpgrade_img.gameObject, "0");
        ui.unlockToUpgrade_sprite = new[] { new Sprite("Unlock"), new Sprite("Upgrade") };
        ui.equip_img = Make("Equip_Btn", shop).AddComponent<Image>();
        MakeAnimator(ui.equip_img.gameObject, 1, null);
        MakeText("Price", Make("Price_Tag", ui.equip_img.gameObject), "0");
        ui.equip_de_selected = new[] { new Sprite("Equip"), new Sprite("Equipped"), new Sprite("Buy") };

        GameObject quit = ui.Quit_Panel = Make("Quit_Panel", canvas, false);
        // Makes three Coins texts, on the gameplay, coin and shop panels. They are not canvas
        // children, so the panel order Show uses is unchanged.
        ui.coinsText = new[] { MakeText("Coins", play, "0"), MakeText("Coins", coinPanel, "0"), MakeText("Coins", shop, "0") };

        // Prefrences gets the shop spinners before activation, because SliderMenu.Start reads them
        // to find the equipped one.
        Make("Prefrences", root).AddComponent<Prefrences>().spinnerParent = spinnerParent;
        // Activation walks the tree parent first, sending Awake and OnEnable to scripts on active
        // objects only. The step after it sends Start and one Update, so the first Show reflects
        // one frame.
        root.SetActive(true);
        Engine.Step();

        // The object in each entry must be shown for its command to work: start needs the first
        // touch button, and spinner-shop needs its button on the gameplay panel. Only buy reads
        // the argument.
        buttons = new Dictionary<string, (GameObject, Action<string>)>
        {
            { "time", (menu, a => ui.Time_Spin_Btn_Clicked_mainMenu()) },
            { "free", (menu, a => ui.Free_SPin_Btn_Clicked_mainMenu()) },
            { "toss", (menu, a => ui.Toss_Mode_Btn_Clicked_mainMenu()) },
            { "settings", (menu, a => ui.Setting_Btn_Clicked_main_Menu()) },
            { "quit", (menu, a => ui.Quit_Btn_Clicked_mainMenu()) },
            { "sound", (settings, a => ui.Sound_Btn_Clicked_Setting(settings.transform.GetChild(0).GetChild(0).gameObject)) },
            { "music", (settings, a => ui.Music_Btn_Clicked_Setting(settings.transform.GetChild(1).GetChild(0).gameObject)) },
            { "settings-back", (settings, a => ui.Back_Btn_Clicked_Setting()) },
            { "start", (ui.firstTouchBtn, a => game.GameStart_true()) },
            { "tap-spinner", (tossSpinner, a => Toss_Mode.instance.Clicked_on_Spinner()) },
            { "pause", (play, a => ui.Pause_Btn_Clicked_gamePlay()) },
            { "coin-shop", (play, a => ui.Purchased_Coin_Btn_Clicked_gamePlay()) },
            { "spinner-shop", (ui.inAppSpinner, a => ui.Purchased_Spinner_Btn_Clicked_gamePlay()) },
            { "video", (ui.rewardedVideo, a => ui.Rewarded_Video_Btn_Clicked_gamePlay()) },
            { "next", (shop, a => SliderMenu.instance.Next_Btn_Clicked_spinnerShop()) },
            { "previous", (shop, a => SliderMenu.instance.Previous_Btn_Clicked_spinnerShop()) },
            { "upgrade", (shop, a => ui.Upgrade_Btn_Clicked_spinnerShop()) },
            { "equip", (shop, a => ui.Equip_Btn_Clicked_spinnerShop()) },
            { "shop-coins", (shop, a => ui.Purchased_Coin_Btn_Clicked_spinnerShop()) },
            { "shop-back", (shop, a => ui.Back_Btn_Clicked_spinnerShop()) },
            { "buy", (coinPanel, a => ui.Coin_Purchased_Btn_Clicked_inAppCoin(int.Parse(a))) },
            { "coin-close", (coinPanel, a => ui.Cross_Btn_Clicked_inAppCoin()) },
            { "resume", (pause, a => ui.Resume_Btn_Clicked_pause()) },
            { "pause-back", (pause, a => ui.Back_Btn_Clicked_pause()) },
            { "pause-menu", (pause, a => ui.Menu_btn_Clicked_pause()) },
            { "complete-back", (complete, a => ui.Back_Btn_Clicked_complete()) },
            { "quit-no", (quit, a => ui.No_Btn_Clicked_Quit()) },
            { "quit-yes", (quit, a => ui.Yes_btn_Clicked_Quit()) },
        };
    }

    // A touch that moves past the swipe length.
    static void Swipe(Vector2 direction)
    {
        // Starts 150 px before the centre of the 1080 by 1920 screen and moves 300 px. An up swipe
        // runs from (540, 810) to (540, 1110).
        Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f) + direction * -150;
        Touch(from, from + direction * 300);
    }

    // A touch that begins, moves and ends, one frame each.
    public static void Touch(Vector2 from, Vector2 to)
    {
        // Each phase gets its own frame so scripts see it in their Update. The list is cleared
        // afterwards so later frames see no touch.
        foreach (Touch t in new[] { new Touch { phase = TouchPhase.Began, position = from }, new Touch { phase = TouchPhase.Moved, position = to }, new Touch { phase = TouchPhase.Ended, position = to } })
        {
            Input.touches = new[] { t };
            Engine.Step();
        }
        Input.touches = new Touch[0];
    }

    // Runs one command and returns what the screen shows after it.
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument reads as 0. Plain buy buys 0, plain wait runs no frames but still
        // shows the screen, and plain swipe gets the help text.
        string arg = words.Length > 1 ? words[1] : "0";
        // An empty or blank line prints nothing.
        if (words.Length == 0) return string.Empty;
        // && binds tighter than ||. A wait whose seconds do not parse with the invariant culture,
        // or a buy whose amount is not a whole number, turns into help, so the later Parse calls
        // get only parsable text.
        if (words[0] == "wait" && !float.TryParse(arg, CultureInfo.InvariantCulture, out _) || words[0] == "buy" && !int.TryParse(arg, out _)) words[0] = "help";
        if (words[0] == "swipe" && directions.ContainsKey(arg))
        {
            Swipe(directions[arg]);
        }
        else if (words[0] == "wait")
        {
            // Runs the seconds divided by the 1/60 s frame time, rounded: wait 0.5 runs 30 frames.
            Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
        }
        else if (buttons.ContainsKey(words[0]) && buttons[words[0]].on.activeInHierarchy)
        {
            // Every button command except tap-spinner first plays the click sound, then runs its
            // action.
            if (words[0] != "tap-spinner") Sound_Manager.instance.buttonClickSound_play();
            buttons[words[0]].click(arg);
            // One frame after the click lets Start, Update, due invocations and coroutines react
            // before the screen is shown.
            Engine.Step();
        }
        else if (buttons.ContainsKey(words[0]))
        {
            // A known command whose object is hidden prints this line instead of the screen and
            // runs nothing.
            return "not on the screen: " + words[0] + "\n";
        }
        else
        {
            // Any other word lists the commands in the table's order, with the extra forms added.
            // This includes help itself and a swipe in an unknown direction.
            return "commands: " + string.Join(", ", buttons.Keys).Replace("buy", "buy N") + ", swipe up|down|left|right, wait S, help\n";
        }
        return Show();
    }

    // The active panels with the texts, slider values, sprites and spinner speeds on them, and the audio sources.
    public static string Show()
    {
        StringBuilder s = new StringBuilder();
        // Panels are tested by their own flag; the canvas and root above them are active after
        // Build.
        for (int i = 0; i < canvas.transform.childCount; i++)
        {
            Transform panel = canvas.transform.GetChild(i);
            if (!panel.gameObject.activeSelf) continue;
            s.AppendLine("[" + panel.name + "]");
            Describe(panel, s);
        }
        // Prints one line per source, in the order sound, music, spinner. The plays field lists
        // the clips heard now joined by +, or - when the source is off or muted.
        for (int i = 0; i < Sound_Manager.instance.transform.childCount; i++)
        {
            AudioSource a = Sound_Manager.instance.transform.GetChild(i).GetComponent<AudioSource>();
            s.AppendLine("audio " + a.name + ": " + (a.enabled ? "on" : "off") + (a.mute ? ", muted" : string.Empty) + ", clip " + (a.clip == null ? "-" : a.clip.name) + ", plays " + a.playing);
        }
        return s.ToString();
    }

    /// <summary>
    /// Walks depth first, skipping an inactive object together with everything under it. One object
    /// can give several lines: one each for a text, a slider value, a sprite name and an animator
    /// speed.
    /// </summary>
    static void Describe(Transform parent, StringBuilder s)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            Text text = t.GetComponent<Text>();
            Slider slider = t.GetComponent<Slider>();
            Image image = t.GetComponent<Image>();
            Animator animator = t.GetComponent<Animator>();
            if (text != null) s.AppendLine("  " + t.name + ": " + text.text);
            if (slider != null) s.AppendLine("  " + t.name + ": " + slider.value);
            if (image != null && image.sprite != null) s.AppendLine("  " + t.name + ": " + image.sprite.name);
            // Speeds print with two decimals and a dot whatever the machine's culture, so 1.5
            // shows as 1.50.
            if (animator != null && animator.speedParameter != null) s.AppendLine("  " + t.name + " speed: " + animator.GetFloat(animator.speedParameter).ToString("0.00", CultureInfo.InvariantCulture));
            Describe(t, s);
        }
    }

    /// <summary>
    /// Prints the first screen, then echoes each input line after &gt; and prints its result. It
    /// stops when input ends or once Application.Quit has been called.
    /// </summary>
    static void Main()
    {
        Build();
        Console.Write(Show());
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Command(line));
        }
    }
}
