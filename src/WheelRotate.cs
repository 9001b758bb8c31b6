/*
 * Turns taps into spinner speed, runs friction every frame, and ends the level once the spinner
 * stops. Rotate begins a short start ramp or adds a burst of speed, and Update calls Reduce_speed
 * each frame while isRotating is set. Speed lives in a static field that drives the Animator's
 * "mySpeed" value, the light alpha, the sound calls and the RPM shown on the UI. In time trials,
 * Update also counts down the level timer. The shared Game_Manager.isLevelCompleteCalls flag makes
 * sure level completion is scheduled only once, 1.2 seconds after the stop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WheelRotate : MonoBehaviour {
	private bool isRotating;
	private bool isIncrese;
	private Animator animator;
	/// <summary>
	/// Set in Awake, so the most recently awoken instance is the one reached through it.
	/// </summary>
	public static WheelRotate instance;
	public static bool clockWise;
	GameObject lightEnableObj ;
	/// <summary>
	/// Makes the end sound play once per slowdown; each new tap clears it.
	/// </summary>
	bool endSoundPlayOnlyOne;
	/// <summary>
	/// Static, so every instance shares one speed; it keeps its value until setSpeed or
	/// reset_Wheel_Rotate changes it.
	/// </summary>
	static float speed = 0;
	int currentSliderValue;
	/// <summary>
	/// The level slider moves one step for every second increse_Slider_Value call.
	/// </summary>
	int sliderDivider = 2;
	int coinDivider = 30;
	void Awake () {
		instance=this;
		animator = GetComponent<Animator> ();
	}

	//Automatic update
	void Update () {
		if (Game_Manager.isGameStart) {		//if game is started
			if (isRotating) {		//if spinner is rotating
				Reduce_speed ();
			}
			if (Game_Manager.gameMode == GameMode.onTime) {		  //if game mode is time trial
				// Once time runs out, taps are blocked by clearing isIncrese, but friction keeps
				// running until speed reaches zero.
				if (Game_Manager.instance.is_Time_Left_Status () && Game_Manager.instance.get_Time_Left () > 0) {	//if time left in level
					Game_Manager.instance.set_Time_Left (Game_Manager.instance.get_Time_Left () - Time.deltaTime);//decrese time left in level
					isIncrese = true;
				} else {
					Game_Manager.instance.set_Time_Left (0);		
					Game_Manager.instance.time_Left_Stop ();//time left stop
					isIncrese = false;
					// Reduce_speed can also schedule completion; the isLevelCompleteCalls check
					// keeps the two from both invoking it.
					if (speed <= 0 && Game_Manager.isLevelCompleteCalls == false) {		//if speed is 0 then level is completed
						Game_Manager.isLevelCompleteCalls = true;
						Game_Manager.isPauseShouldShow = false;
						Invoke ("level_Complete_Func_Call_By_Invoke",1.2f);		//invoke level complete function
					}
				}
			} else if (Game_Manager.gameMode == GameMode.freeSpin) {		//if gode mode is free spin
				isIncrese = true;
			}
		} 
	}

	public void Rotate (){		
		if (speed <= 0) {
			// isIncrese is not checked here, so a tap always works when the spinner is at rest.
			Increse_Speed_firstTime ();
		} else {
			Increse_speed ();
		}
	}

	//increse speed becouse game have started
	void Increse_Speed_firstTime (){		
		float wait = Sound_Manager.instance.spinner_start_sound_play ();
		StartCoroutine (Increse_Speed_firstTime_IEnum ());		//start increse speed co-routine
		// Switches 0.1 seconds before the start clip ends, so the next sound follows on without a
		// gap.
		Invoke ("changeSound", wait - 0.1f);		//change sound to continue
		endSoundPlayOnlyOne = false;
	}
	void changeSound(){
		// Chooses by the speed at the moment the start clip ends, so a spin that is already
		// slowing goes straight to the end sound.
		if (speed < 2f) {
			Sound_Manager.instance.spinner_end_sound_play ();
		} else {
			Sound_Manager.instance.spinner_continue_sound_play ();
		}
	}

	IEnumerator Increse_Speed_firstTime_IEnum (){
		// Nine steps of 0.1 every 0.1 seconds bring speed to about 0.9. Friction starts only after
		// that, because isRotating is set at the end.
		for (int i = 0; i < 9; i++)
		{
			speed += .1f;
			//change animator's speed
			if (clockWise) {
				animator.SetFloat ("mySpeed", speed);
			} else {
				animator.SetFloat ("mySpeed", -speed);
			}
			yield return new WaitForSeconds(0.1f);
		}
		isRotating = true;
	}

	void Increse_speed (){
		// Inertial acts as a cap: taps are ignored once speed is above it, although a single burst
		// may carry speed past it.
		if (isIncrese == true && Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getInertial() >= speed) {		//if isIncrese is true and selected spinner"s inertial is greater then spinner's speeed
			StartCoroutine (increseSpeedSpinner ());		//start increse speed of spinner co-routine 
			endSoundPlayOnlyOne = false;
			//change sound
			if (speed < 2) {
				Sound_Manager.instance.spinner_continue_sound_play ();
			}
			//change soun pitch
			if (speed >= 2) {
				Sound_Manager.instance.spinner_pitch_Increse ();
			}

			//if spinner's speed is less then 50 then increse the visibility of light
			for (int i = 0; i < transform.GetChild (UI_Manager.lightIndex).childCount; i++) {
				if (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.a <= 0.3f) {
					transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color = new Color (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.r, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.g, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.b, speed / 50f);
				} else {
					transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color = new Color (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.r, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.g, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.b, 30f / 100f);
				}
			}
		}
	}

	void Reduce_speed (){
		if (speed > 0) {
			if (Game_Manager.gameMode == GameMode.freeSpin) {		//if game mode is free spin	
				// Fast free spins lose speed seven times faster, and below 3 the spin coasts for a
				// long tail.
				if (speed > 3) {		//if spinner's speed is above then 3 
					StartCoroutine (decreseSpeedSpinner (Time.deltaTime * 7f));		//start reduce speed of spinner co-routine
				} else {
					StartCoroutine (decreseSpeedSpinner (Time.deltaTime ));		//start reduce speed of spinner co-routine
				}
			} else if (Game_Manager.gameMode == GameMode.onTime) {		//if game mode is time trial	

				// With time left, friction is strong above 5 and weak below it. After time runs
				// out, spins above 2 lose speed ten times as fast, so the level ends quickly.
				if (speed > 5 && Game_Manager.instance.is_Time_Left_Status ()) {		//if time left in level is left and spinner speed is greater then 5
					StartCoroutine (decreseSpeedSpinner (Time.deltaTime * 7f));//start reduce speed of spinner co-routine
				} else if (speed > 2 && !Game_Manager.instance.is_Time_Left_Status ()) {		//if time left is complete and spinner speed is greater then 2
					StartCoroutine (decreseSpeedSpinner (Time.deltaTime * 10f));//reduce speed of spinner
				} else {
					StartCoroutine (decreseSpeedSpinner (Time.deltaTime * 2f));//reduce speed of spinner
				}
			}

			//change speed of animator
			if (clockWise) {
				animator.SetFloat ("mySpeed", speed);
			} else {
				animator.SetFloat ("mySpeed", -speed);
			}

			//change diminish the visibility of light of spinner
			for (int i = 0; i < transform.GetChild (UI_Manager.lightIndex).childCount; i++) {
				if (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.a <= 0.3f) {
					transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color = new Color (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.r, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.g, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.b,  speed / 50f);
				} else {
					transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color = new Color (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.r, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.g, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.b, 30f / 100f);
				}
			}
			//change to end sound if speed is less the then 1.5f
			if (speed > 1.5f) {
				Sound_Manager.instance.spinner_pitch_Decrese ();
			} else if (endSoundPlayOnlyOne == false) {
				Sound_Manager.instance.spinner_end_sound_play ();
				endSoundPlayOnlyOne = true;
			}
		} else {		//if all speed is reduced
			isRotating = false;
			animator.SetFloat ("mySpeed", 0f);
			Sound_Manager.instance.spinner_stop ();
			if (Game_Manager.gameMode == GameMode.freeSpin) {
				if (Game_Manager.isLevelCompleteCalls == false) {
					Game_Manager.isLevelCompleteCalls = true;
					// Turning off this component stops Update, so Reduce_speed does not run again
					// until something turns it back on.
					Disable_Controlls ();
					Invoke ("level_Complete_Func_Call_By_Invoke",1.2f);		//invoke level complete function
					Game_Manager.isPauseShouldShow = false;
				}
			} 
			else if (Game_Manager.gameMode == GameMode.onTime && Game_Manager.instance.is_Time_Left_Status () == false && Game_Manager.isLevelCompleteCalls == false) {		//if game mode is time trials and time left in level is complete and level complete func is not calles on time then call
				Game_Manager.isLevelCompleteCalls = true;
				Disable_Controlls ();
				Invoke ("level_Complete_Func_Call_By_Invoke",1.2f);		//invoke level complete function
				Game_Manager.isPauseShouldShow = false;
			}
		}
		//update rotate per min side on UI
		UI_Manager.instance.rotatePerMin_Update_On_UI (speed);
	}

	/// <summary>
	/// Five steps, each adding damping/100, about one per frame; with damping 20, one tap adds 1.0.
	/// </summary>
	IEnumerator increseSpeedSpinner(){
		for (int i = 0; i < 5; i++)
		{
			speed += Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getDamping()/100f;
			//change animator's speed
			if (clockWise) {
				animator.SetFloat ("mySpeed", speed);
			} else {
				animator.SetFloat ("mySpeed", -speed);
			}
			yield return new WaitForSeconds(0.0001f);
		}
	}
	/// <summary>
	/// Removes 0.002 for each 0.01 of s. At a deltaTime of 0.016 with the ×7 factor, s is 0.112,
	/// which gives 12 steps and about 0.024 less speed. A new coroutine starts every frame, so
	/// several can overlap; speed stops at 0.
	/// </summary>
	IEnumerator decreseSpeedSpinner(float s){
		for (float i = 0; i < s; i+=0.01f)
		{
			speed -= .002f;
			if (speed < 0) {
				speed = 0;
			}
			//change animator's speed
			if (clockWise) {
				animator.SetFloat ("mySpeed", speed);
			} else {
				animator.SetFloat ("mySpeed", -speed);
			}
			yield return new WaitForSeconds(0.0001f);
		}
	}

	public void setSpeed(float s){
		speed = s;
	}
	public float getSpeed(){
		return speed;
	}
	public void setRotation(bool cW){
		clockWise = cW;
	}
	public void addScore(){
		Game_Manager.instance.addScore_One ();
	}

	public void increse_Slider_Value (){
		currentSliderValue++;
		// With sliderDivider 2, the 2nd, 4th and 6th calls each move the slider up one. When the
		// slider is already at 99, the next such call raises the level and resets the slider and
		// the counter to zero.
		if (currentSliderValue % sliderDivider == 0) {
			if (Game_Manager.instance.get_level_sliderValue () < 99) {
				Game_Manager.instance.set_level_sliderValue (Game_Manager.instance.get_level_sliderValue () + 1);
			} else {
				Game_Manager.instance.increseLevel ();
				Game_Manager.instance.set_level_sliderValue (0);
				currentSliderValue = 0;
			}
		}
		//if speed is less then 20 the add coin after every divider of coin
		if (currentSliderValue % coinDivider == 0 && Mathf.Abs (animator.GetFloat ("mySpeed")) < 20) {
			Game_Manager.instance.addCoin(Random.Range (Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin () - 5, Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin ()));
		} 
		//if speed is greater then 20 the add coin after 5 time of divider of coin
		else if(currentSliderValue % (coinDivider * 5) == 0  && Mathf.Abs (animator.GetFloat ("mySpeed")) >= 20) {
			Game_Manager.instance.addCoin(Random.Range (Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin () - 5, Game_Manager.instance.get_selectedSpinnerProperty().GetComponent<Spinner>().getCoin () + 5));
		}
	}

	//reset spinner's speed to 0
	public void reset_Wheel_Rotate() {
		isRotating = false;
		speed = 0;
		animator.SetFloat ("mySpeed", 0f);
		currentSliderValue = 0;
		// Sets every light's alpha to 0 and keeps its colour.
		for (int i = 0; i < transform.GetChild (UI_Manager.lightIndex).childCount; i++) {
			transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color = new Color (transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.r, transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.g,transform.GetChild (UI_Manager.lightIndex).GetChild (i).GetChild (0).GetComponent<Image> ().color.b, 0f);
		}
	}
	//function activate by invoke
	void level_Complete_Func_Call_By_Invoke(){
		Game_Manager.instance.Level_Complete ();
		Game_Manager.isPauseShouldShow = true;
		// Clearing these flags lets the next stop schedule completion again and lets the pause
		// option show.
		Game_Manager.isLevelCompleteCalls = false;
	}

	//disable all controlls 
	void Disable_Controlls(){
		GetComponent<Animator> ().enabled = false;
		GetComponent<WheelRotate>().enabled = false;
	}
	//make rotating true
	public void isRotating_true(){
		// Restarts friction and allows taps again without changing speed.
		isRotating = true;
		isIncrese = true;
	}

}
