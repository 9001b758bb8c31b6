/*
 * Runs a tap-to-juggle mode. Each tap during a game pushes this Rigidbody2D up with a randomized
 * force and to a random side, adds 500 to the score and raises force by 0.1 for the next tap.
 * Awake stores the start position of spinnerPosition so reset_TossMode can restore it along with
 * the starting force. Touching the named wall triggers plays a sound. Side walls give a small
 * upward push only while isPlayerLastTouch is set, and the top wall clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Toss_Mode : MonoBehaviour
{

	public static Toss_Mode instance;
	public Transform spinnerPosition;
	private int tempClicked;

	private float force = 8f;

	private float tempPositionX;
	private float tempPositionY;

	private bool isPlayerLastTouch;

	void Awake()
	{
		instance = this;
		tempPositionX = spinnerPosition.position.x;
		tempPositionY = spinnerPosition.position.y;
	}

	public void reset_TossMode()
	{
		spinnerPosition.transform.position = new Vector2(tempPositionX, tempPositionY);
		force = 8;
		tempClicked = 0;
	}

	public void Clicked_on_Spinner()
	{
		if (Game_Manager.isGameStart)
		{
			isPlayerLastTouch = true;
			// The float Random.Range includes both ends, so at force 8 the upward push is between
			// 6 and 10.
			GetComponent<Rigidbody2D>().AddForce(Vector2.up * Random.Range(force - 2, force + 2));

			// The int range yields 0 to 9, and five of those ten values are even, so each side is
			// equally likely. The sideways push is a third to a half of force.
			if (Random.Range(0, 10) % 2 == 0)
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.right * Random.Range(force / 3, force / 2));
			}
			else
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.left * Random.Range(force / 3, force / 2));
			}
			Game_Manager.instance.addScore(500);
			// Force grows with every tap: after 20 taps, the upward range is centred near 10.
			force += 0.1f;

			Sound_Manager.instance.tossMode_click_SpinnerSound_play();
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "Botton_Collider")
		{
		}
		else if (other.name == "Left_Collider")
		{
			if (isPlayerLastTouch)
			{
				// This is a unit push, small beside the roughly 8 given by a tap.
				GetComponent<Rigidbody2D>().AddForce(Vector2.up);
			}
		}
		else if (other.name == "Right_Collider")
		{
			if (isPlayerLastTouch)
			{
				GetComponent<Rigidbody2D>().AddForce(Vector2.up);
			}
		}
		else if (other.name == "Top_Collider")
		{
			if (isPlayerLastTouch)
			{
				isPlayerLastTouch = false;
			}
		}


		if (other.name == "Left_Collider")
		{
			Sound_Manager.instance.tossMode_touchWallSound_play();
		}
		else if (other.name == "Right_Collider")
		{
			Sound_Manager.instance.tossMode_touchWallSound_play();
		}
		else if (other.name == "Top_Collider")
		{
			Sound_Manager.instance.tossMode_touchWallSound_play();
		}

	}



}
