/*
 * Holds small behaviours for several game objects, some chosen by the object's name. Score and
 * slider updates act only while Game_Manager.isGameStart is true. increse_Slider_Value counts its
 * calls: every second call advances the level slider and every twentieth awards coins. OnEnable
 * starts a coroutine that ramps the Animator "mySpeed" parameter for objects named fidget_parent,
 * child or child_child. isRotatingStart limits this to one ramp per enable. In tossSpin mode, a
 * trigger with a "player_Spinner" object completes the level.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Supporting_Functions : MonoBehaviour {

	private int currentSliderValue;
	private bool isRotatingStart;

	/// <summary>
	/// These are the counts of increse_Slider_Value calls per slider step and per coin award.
	/// </summary>
	private int sliderDivider = 2;
	private int coinDivider = 20;

	public void addScore()
	{
		if (Game_Manager.isGameStart)
		{
			Game_Manager.instance.addScore_TossMode();
		}
	}

	public void Self_Active_False()
	{
		gameObject.SetActive(false);
	}

	public void Self_Parent_Active_False()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if ((Game_Manager.gameMode == GameMode.tossSpin) && other.tag == "player_Spinner")
		{
			Game_Manager.instance.Level_Complete();
			currentSliderValue = 0;
		}
	}

	public void increse_Slider_Value()
	{
		if (Game_Manager.isGameStart)
		{
			currentSliderValue++;
			// For example, calls 2, 4 and 6 each add 1 to the slider. Once the slider is at 99,
			// the next even count raises the level and resets both the slider and the counter.
			if (currentSliderValue % sliderDivider == 0)
			{
				if(Game_Manager.instance.get_level_sliderValue() < 99)
				{
					Game_Manager.instance.set_level_sliderValue(Game_Manager.instance.get_level_sliderValue() + 1);
				}
				else
				{
					Game_Manager.instance.increseLevel();
					Game_Manager.instance.set_level_sliderValue(0);
					// A counter of 0 passes the coin check below (0 % 20 == 0), so a level-up also
					// awards coins.
					currentSliderValue = 0;
				}
			}
			if (currentSliderValue % coinDivider == 0)
			{
				// The int overload of Random.Range excludes the maximum, so a spinner coin value
				// of 10 awards 5 to 14.
				Game_Manager.instance.addCoin
					(UnityEngine.Random.Range(Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin() - 5,
					Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin() + 5));
			}
		}
	}


	public void increse_animator_speed(int speed)
	{
		if (!isRotatingStart)
		{
			StartCoroutine(increseSpeed(speed));
			isRotatingStart = true;
		}
	}

	void OnEnable()
	{

		// Cleared on each enable so the ramp can run again after the object is re-activated.
		isRotatingStart = false;
		if (this.name == "fidget_parent")
		{
			increse_animator_speed(1);
		}
		else if (this.name == "child")
		{
			increse_animator_speed(2);
		}
		else if (this.name == "child_child")
		{
			increse_animator_speed(5);
		}else if(name == "SpinnerShop_Panel")
		{
			SliderMenu.instance.update_Spinner_Property();
		}
		
	}


	/// <summary>
	/// The int speed becomes the target. fidget_parent climbs in 0.001 steps to 1 (1000 steps),
	/// child in 0.005 steps to 2 (400 steps), and child_child in 0.01 steps to 5 (500 steps). Each
	/// tiny wait resumes on a later frame, so a ramp lasts about that many frames. The float sum
	/// stops just below the target.
	/// </summary>
	IEnumerator increseSpeed(float speed)
	{

		if (this.name == "fidget_parent")
		{
			for (float i = 0; i < speed; i += 0.001f)
			{
				GetComponent<Animator>().SetFloat("mySpeed", i);
				yield return new WaitForSeconds(0.00001f);
			}
		}
		else if (this.name == "child")
		{
			for (float i = 0; i < speed; i += 0.005f)
			{
				GetComponent<Animator>().SetFloat("mySpeed", i);
				yield return new WaitForSeconds(0.00001f);
			}
		}

		else if (this.name == "child_child")
		{
			for (float i = 0; i < speed; i += 0.01f)
			{
				GetComponent<Animator>().SetFloat("mySpeed", i);
				yield return new WaitForSeconds(0.00001f);
			}
		}

	}

	public void nextAnimationStart(float time)
	{
		// Invoke looks the method up by its name string, so renaming nextAnim_call_by_invoke
		// breaks the call without a compile error.
		Invoke("nextAnim_call_by_invoke", time);
	}
	private void nextAnim_call_by_invoke()
	{
		GetComponent<Animator>().SetBool("isNext", true);
	}


}
