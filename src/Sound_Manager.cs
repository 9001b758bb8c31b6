/*
 * Plays all audio through three AudioSources taken from the first three children: effects, music
 * and spinner. The sound toggles switch both the effects and spinner sources, the music toggle
 * switches only music, and each toggle saves 1 or 0 through Prefrences. The spinner methods are
 * meant to run in sequence: a start clip, then a looping continue clip whose pitch moves between 1
 * and 2, then an end clip and a stop.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour {
    AudioSource sound, music, spinner;
    public static Sound_Manager instance;
    [HideInInspector]
    public AudioClip music_menu, music_gamePlay, coinSound, completeSound,newRecordSound, buttonClickSound;
    [HideInInspector]
    public AudioClip  timeDownSound,upgradeLevel,tossModeClickSpinner,tossModeTouchOnWall;
    [HideInInspector]
    public AudioClip spinner_start_sound, spinner_continue_sound, spinner_end_sound;

    void Awake()
    {
        instance = this;
        // Child order is fixed: 0 is effects, 1 is music, 2 is spinner; reordering the children
        // swaps their roles.
        sound = transform.GetChild(0).GetComponent<AudioSource>();
        music = transform.GetChild(1).GetComponent<AudioSource>();
        spinner = transform.GetChild(2).GetComponent<AudioSource>();
    }

   

    public void set_sound_on()
    {
        sound.enabled = true;
        sound.mute = false;

        spinner.enabled = true;
        spinner.mute = false;

        Prefrences.instance.set_sound(1);
    }
    public void set_sound_off()
    {
        // Off disables the sources rather than muting them; the on methods enable them again and
        // clear mute.
        sound.enabled = false;
        spinner.enabled = false;
        Prefrences.instance.set_sound(0);
    }

    public void set_music_on()
    {
        music.enabled = true;
        music.mute = false;
        Prefrences.instance.set_music(1);
    }

    public void set_music_off()
    {
        music.enabled = false;
        Prefrences.instance.set_music(0);
    }

    public void coin_play()
    {
        sound.PlayOneShot(coinSound);
    }

    public void completeSound_play()
    {
        // Music stays stopped until mainMenuMusic_play or gamePlayMusic_play starts it again.
        music.Stop();
        sound.PlayOneShot(completeSound);
    }

    public void newRecordSound_play()
    {
        sound.PlayOneShot(newRecordSound);
    }

    public void buttonClickSound_play()
    {
        sound.PlayOneShot(buttonClickSound);
    }

    public float timeDown_Play()
    {
        sound.PlayOneShot(timeDownSound);
        // Returns the clip length so the caller can time the next step.
        return timeDownSound.length;
    }

    public void timeDown_stop()
    {
        // Stopping the effects source also cuts off any other one-shot clip playing on it, such as
        // coin sounds.
        sound.Stop();
    }

    public void mainMenuMusic_play()
    {
        music.clip = music_menu;
        music.Play();
    }

    public void gamePlayMusic_play()
    {
        music.clip = music_gamePlay;
        music.Play();
    }

    public void upgradeLevel_play()
    {
        sound.PlayOneShot(upgradeLevel);
    }

    public void tossMode_click_SpinnerSound_play()
    {
        sound.PlayOneShot(tossModeClickSpinner);
    }

    public void tossMode_touchWallSound_play()
    {
        sound.PlayOneShot(tossModeTouchOnWall);
    }
    //Spinner Sound

    public float spinner_start_sound_play()
    {
        spinner.clip = spinner_start_sound;
        spinner.Play();
        spinner.loop = false;
        spinner.mute = false;
        return spinner_start_sound.length;
    }

    public void spinner_continue_sound_play()
    {
        // Restarts only when a different clip is loaded, so repeated calls each frame don't
        // restart the loop.
        if (spinner.clip.name != spinner_continue_sound.name)
        {
            spinner.loop = true;
            spinner.mute = false;
            spinner.clip = spinner_continue_sound;
            spinner.Play();
        }
    }

    public void spinner_pitch_Increse()
    {
        if (spinner.clip != spinner_continue_sound)
        {
            spinner.clip = spinner_continue_sound;
            spinner.Play();
            spinner.loop = true;
        }
        // Rises by 0.01 per call while below 2, so going from 1 to 2 takes about 100 calls.
        if (spinner.pitch < 2)
        {
            spinner.pitch = spinner.pitch + 0.01f;
        }
    }

    public void spinner_pitch_Decrese()
    {
        // Falls by 0.0005 per call while above 1, so going from 2 back to 1 takes about 2000
        // calls; neither method resets pitch.
        if (spinner.pitch > 1)
        {
            spinner.pitch = spinner.pitch - 0.0005f;
        }
    }

    public void spinner_end_sound_play()
    {
        spinner.loop = false;
        spinner.clip = spinner_end_sound;
        spinner.Play();
    }
    public void spinner_stop()
    {
        spinner.Stop();
        // With the clip cleared, spinner_pitch_Increse's check sees a different clip and loads the
        // continue clip again.
        spinner.clip = null;
        spinner.mute = true;
    }

    public void sound_mute(bool isMute)
    {
        sound.mute = isMute;
    }

    public void music_mute(bool isMute)
    {
        music.mute = isMute;
    }

    public void spinner_mute(bool isMute)
    {
        spinner.mute = isMute;
    }
}
