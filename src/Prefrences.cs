/*
 * Connects the in-memory game state with PlayerPrefs. In Awake, each known key is read back into
 * Game_Manager or Sound_Manager if it exists. If it is missing, it is seeded from the current
 * in-memory value instead. Awake then does the same for every spinner in spinnerParent. The
 * setters each write one key. Spinner keys end in the spinner's array index, so saved data follows
 * array position rather than the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prefrences : MonoBehaviour {

    public static Prefrences instance;
    [HideInInspector]
    public GameObject[] spinnerParent;

    void Awake()
    {
        // Game_Manager.instance and Sound_Manager.instance are used right away, so their Awakes
        // must already have run.
        instance = this;

        if (PlayerPrefs.HasKey("Coins"))// For Coins
        {
            // Only the in-memory total is set; no UI refresh happens here.
            Game_Manager.instance.setCoin(PlayerPrefs.GetInt("Coins"));
        }
        else
        {
            PlayerPrefs.SetInt("Coins", Game_Manager.instance.getCoin());
        }

        if (PlayerPrefs.HasKey("Levels"))
        {
            Game_Manager.instance.setLevel(PlayerPrefs.GetInt("Levels"));
        }
        else
        {
            PlayerPrefs.SetInt("Levels", Game_Manager.instance.getLevel());
        }
        if (PlayerPrefs.HasKey("level_sliderValue"))
        {
            // set_level_sliderValue also writes Levels back to PlayerPrefs, so Levels has to be
            // loaded above first. If the order were swapped, the default level 1 would overwrite
            // the saved level.
            Game_Manager.instance.set_level_sliderValue(PlayerPrefs.GetInt("level_sliderValue"));
        }
        else
        {
            PlayerPrefs.SetInt("level_sliderValue", Game_Manager.instance.get_level_sliderValue());
        }
        //Highest Score
        if (PlayerPrefs.HasKey("highestScore_time"))
        {
            // set_Highest_Score_time also writes the same value back to its key.
            Game_Manager.instance.set_Highest_Score_time(PlayerPrefs.GetInt("highestScore_time"));
        }
        else
        {
            PlayerPrefs.SetInt("highestScore_time", Game_Manager.instance.get_Highest_Score_time());
        }
        //Highest Score
        if (PlayerPrefs.HasKey("highestScore_free"))
        {
            Game_Manager.instance.set_Highest_Score_free(PlayerPrefs.GetInt("highestScore_free"));
        }
        else
        {
            PlayerPrefs.SetInt("highestScore_free", Game_Manager.instance.get_Highest_Score_free());
        }
        //Highest Score
        if (PlayerPrefs.HasKey("highestScore_toss"))
        {
            Game_Manager.instance.set_Highest_Score_toss(PlayerPrefs.GetInt("highestScore_toss"));
        }
        else
        {
            PlayerPrefs.SetInt("highestScore_toss", Game_Manager.instance.get_Highest_Score_toss());
        }

        //Sounds
        if (PlayerPrefs.HasKey("sound"))
        {
            // Any stored value other than 1 counts as off; the setter called also writes 1 or 0
            // back.
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                Sound_Manager.instance.set_sound_on();
            }
            else
            {
                Sound_Manager.instance.set_sound_off();
            }
        }
        else
        {
            // A missing key is stored as on, but the audio sources are left in their editor state.
            PlayerPrefs.SetInt("sound", 1);
        }

        //Music
        if (PlayerPrefs.HasKey("music"))
        {
            if (PlayerPrefs.GetInt("music") == 1)
            {
                Sound_Manager.instance.set_music_on();
            }
            else
            {
                Sound_Manager.instance.set_music_off();
            }
        }
        else
        {
            PlayerPrefs.SetInt("music", 1);
        }

        //RemoveAds
        if (!PlayerPrefs.HasKey("removeads"))
        {
            // Only seeded here; set_RemoveAds_true is the only place in these files that writes 1.
            PlayerPrefs.SetInt("removeads", 0);
        }
        // Spinner values load last, once the instance and the other settings are set.
        get_Spinner_Property();
    }

    public void set_Coin(int coin)
    {
        PlayerPrefs.SetInt("Coins", coin);
    }

    public void set_Level(int level)
    {
        PlayerPrefs.SetInt("Levels", level);
    }

    public void set_LevelSliderValue(int value)
    {
        PlayerPrefs.SetInt("level_sliderValue", value);
    }

    public void set_HighScore_time(int Highscore)
    {
        PlayerPrefs.SetInt("highestScore_time", Highscore);
    }

    public void set_HighScore_free(int Highscore)
    {
        PlayerPrefs.SetInt("highestScore_free", Highscore);
    }

    public void set_HighScore_toss(int Highscore)
    {
        PlayerPrefs.SetInt("highestScore_toss", Highscore);
    }

    public void set_sound(int sound)
    {
        PlayerPrefs.SetInt("sound", sound);
    }

    public void set_music(int music)
    {
        PlayerPrefs.SetInt("music", music);
    }

    public void set_RemoveAds_true()
    {
        PlayerPrefs.SetInt("removeads", 1);
        // completeSound_play also stops the music.
        Sound_Manager.instance.completeSound_play();
    }

    public void set_Spinner_Property()
    {
        // Saves every field of every spinner under its name plus index; booleans are stored as 1
        // or 0.
        for (int i = 0; i < spinnerParent.Length; i++)
        {
            PlayerPrefs.SetInt("inertia_"+i, spinnerParent[i].GetComponent<Spinner>().getInertial());
            PlayerPrefs.SetInt("inertia_next_"+i, spinnerParent[i].GetComponent<Spinner>().getInertial_next());
            PlayerPrefs.SetInt("damping_"+i, spinnerParent[i].GetComponent<Spinner>().getDamping());
            PlayerPrefs.SetInt("damping_next_" + i, spinnerParent[i].GetComponent<Spinner>().getDamping_next());
            PlayerPrefs.SetInt("coin_"+i, spinnerParent[i].GetComponent<Spinner>().getCoin());
            PlayerPrefs.SetInt("coin_next_" + i, spinnerParent[i].GetComponent<Spinner>().getCoin_next());
            PlayerPrefs.SetInt("maxSpeed_" + i, spinnerParent[i].GetComponent<Spinner>().getMaxSpeed());
            PlayerPrefs.SetInt("levelToUpgrade_" + i, spinnerParent[i].GetComponent<Spinner>().getLevelToUpgrade());
            PlayerPrefs.SetInt("coinToUpgrade_" + i, spinnerParent[i].GetComponent<Spinner>().getCoinToUpgrade());
            if (spinnerParent[i].GetComponent<Spinner>().getIsEquip())
            {
                PlayerPrefs.SetInt("isEquip_" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("isEquip_" + i, 0);
            }
            if (spinnerParent[i].GetComponent<Spinner>().getIsUnlock())
            {
                PlayerPrefs.SetInt("isUnlock_" + i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("isUnlock_" + i, 0);
            }
            PlayerPrefs.SetInt("price_" + i, spinnerParent[i].GetComponent<Spinner>().getPrice());
        }
    }

    public void get_Spinner_Property()
    {
        // For each field of each spinner, a saved value overrides the component, and a missing key
        // is seeded from the component's current value.
        for (int i = 0; i < spinnerParent.Length; i++)
        {
            if (PlayerPrefs.HasKey("inertia_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setInertial(PlayerPrefs.GetInt("inertia_"+i));
            }
            else
            {
                PlayerPrefs.SetInt("inertia_" + i, spinnerParent[i].GetComponent<Spinner>().getInertial());
            }

            if (PlayerPrefs.HasKey("inertia_next_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setInertial_next(PlayerPrefs.GetInt("inertia_next_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("inertia_next_" + i, spinnerParent[i].GetComponent<Spinner>().getInertial_next());
            }

            if (PlayerPrefs.HasKey("damping_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setDamping(PlayerPrefs.GetInt("damping_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("damping_" + i, spinnerParent[i].GetComponent<Spinner>().getDamping());
            }

            if (PlayerPrefs.HasKey("damping_next_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setDamping_next(PlayerPrefs.GetInt("damping_next_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("damping_next_" + i, spinnerParent[i].GetComponent<Spinner>().getDamping_next());
            }

            if (PlayerPrefs.HasKey("coin_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setCoin(PlayerPrefs.GetInt("coin_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("coin_" + i, spinnerParent[i].GetComponent<Spinner>().getCoin());
            }

            if (PlayerPrefs.HasKey("coin_next_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setCoin_next(PlayerPrefs.GetInt("coin_next_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("coin_next_" + i, spinnerParent[i].GetComponent<Spinner>().getCoin_next());
            }

            if (PlayerPrefs.HasKey("maxSpeed_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setMaxSpeed(PlayerPrefs.GetInt("maxSpeed_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("maxSpeed_" + i, spinnerParent[i].GetComponent<Spinner>().getMaxSpeed());
            }

            if (PlayerPrefs.HasKey("levelToUpgrade_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setLevelToUpgrade(PlayerPrefs.GetInt("levelToUpgrade_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("levelToUpgrade_" + i, spinnerParent[i].GetComponent<Spinner>().getLevelToUpgrade());
            }

            if (PlayerPrefs.HasKey("coinToUpgrade_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setCoinToUpgrade(PlayerPrefs.GetInt("coinToUpgrade_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("coinToUpgrade_" + i, spinnerParent[i].GetComponent<Spinner>().getCoinToUpgrade());
            }
            if (PlayerPrefs.HasKey("isEquip_" + i))
            {
                if (PlayerPrefs.GetInt("isEquip_" + i) == 1){
                    spinnerParent[i].GetComponent<Spinner>().setIsEquip(true);
                    // The equipped spinner's sprite goes to the UI; if several are saved as
                    // equipped, the last one in the array wins.
                    UI_Manager.instance.set_equiped_spinner_sprite(spinnerParent[i].GetComponent<Image>().sprite);
                }
                else
                {
                    spinnerParent[i].GetComponent<Spinner>().setIsEquip(false);
                }
            }
            else
            {
                if (spinnerParent[i].GetComponent<Spinner>().getIsEquip())
                {
                    PlayerPrefs.SetInt("isEquip_"+ i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("isEquip_" + i, 0);
                }
            }
            if (PlayerPrefs.HasKey("isUnlock_" + i))
            {
                // Only 1 means unlocked; any other stored value locks the spinner.
                if (PlayerPrefs.GetInt("isUnlock_" + i) == 1)
                {
                    spinnerParent[i].GetComponent<Spinner>().setIsUnlock(true);
                }
                else
                {
                    spinnerParent[i].GetComponent<Spinner>().setIsUnlock(false);
                }
            }
            else
            {
                if (spinnerParent[i].GetComponent<Spinner>().getIsUnlock())
                {
                    PlayerPrefs.SetInt("isUnlock_" + i, 1);
                }
                else
                {
                    PlayerPrefs.SetInt("isUnlock_" + i, 0);
                }
            }
            if (PlayerPrefs.HasKey("price_" + i))
            {
                spinnerParent[i].GetComponent<Spinner>().setPrice(PlayerPrefs.GetInt("price_" + i));
            }
            else
            {
                PlayerPrefs.SetInt("price_" + i, spinnerParent[i].GetComponent<Spinner>().getPrice());
            }

        }
    }
}
