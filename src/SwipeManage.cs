/*
 * Turns a drag of the first touch inside a centred screen rectangle into one of four swipe
 * directions, and uses the first long enough drag of a touch to spin the wheel. Start sizes the
 * rectangle once. DetectSwipe, run every frame from Update, records the press point, measures each
 * later move from it and classifies the normalized vector. The static isFirstSwipeReady flag
 * allows one wheel rotation per touch and is re-armed when the touch ends. The static
 * swipeDirection holds the latest direction and drops to None when no finger is down.
 */
using UnityEngine;

public enum Swipe { None, Up, Down, Left, Right }
public class SwipeManager : MonoBehaviour
{

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;

	public static Swipe swipeDirection;

	public static bool isFirstSwipeReady = true;

	#region for accept swipe square
	private Rect rect;
	public float minSwipeLength = 200f;
	#endregion

	void Start()
	{
		float width = 0.5f;
		float height = 0.9f;


		// Centres the rectangle: with width 0.5 on a 1080-pixel-wide screen, x = 1080 * 0.5 / 2 =
		// 270 and the width is 540; height 0.9 on 1920 pixels gives y = 96 and a height of 1728.
		rect.x = Screen.width * (1 - width) / 2f;
		rect.y = Screen.height * (1 - height) / 2f;

		rect.width = Screen.width * width;
		rect.height = Screen.height * height;
	}

	void Update()
	{
		DetectSwipe();
	}

	public void DetectSwipe()
	{
		if (Input.touches.Length > 0)
		{
			Touch t = Input.GetTouch(0);
			// A press outside the rectangle still records the start point in the next branch but
			// leaves the flag unchanged.
			if (t.phase == TouchPhase.Began && rect.Contains(t.position))
			{
				firstPressPos = new Vector2(t.position.x, t.position.y);
				isFirstSwipeReady = true;
			}
			else if (t.phase == TouchPhase.Began)
			{
				firstPressPos = new Vector2(t.position.x, t.position.y);
			}
			else if (t.phase == TouchPhase.Moved && rect.Contains(t.position))
			{
				secondPressPos = new Vector2(t.position.x, t.position.y);
				currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

				// Each Moved frame measures from the original press point, so GameStart_true is
				// called on every frame the drag stays past the threshold. Moves outside the
				// rectangle are ignored.
				if (currentSwipe.magnitude > minSwipeLength)
				{
					Game_Manager.instance.GameStart_true();
				}
				else
				{
					return;
				}

				// After normalizing, a direction counts only within 30 degrees of an axis (the
				// other component under 0.5). A diagonal such as (0.707, 0.707) matches no branch,
				// and swipeDirection keeps its previous value.
				currentSwipe.Normalize();



				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					swipeDirection = Swipe.Up;
					if (isFirstSwipeReady)
					{
						Game_Manager.isInAppRewardedEnable = false;
						WheelRotate.instance.setRotation(true);
						WheelRotate.instance.Rotate();

						// Clearing the flag stops later moves of the same touch from rotating the
						// wheel again. Up and Right rotate with true, Down and Left with false.
						isFirstSwipeReady = false;


					}
				}
				else if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					swipeDirection = Swipe.Down;
					if (isFirstSwipeReady)
					{
						Game_Manager.isInAppRewardedEnable = false;
						WheelRotate.instance.setRotation(false);
						WheelRotate.instance.Rotate();

						isFirstSwipeReady = false;

					}
				}
				else if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					swipeDirection = Swipe.Left;
					if (isFirstSwipeReady)
					{
						Game_Manager.isInAppRewardedEnable = false;
						WheelRotate.instance.setRotation(false);
						WheelRotate.instance.Rotate();

						isFirstSwipeReady = false;


					}
				}
				else if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					swipeDirection = Swipe.Right;
					if (isFirstSwipeReady)
					{
						Game_Manager.isInAppRewardedEnable = false;
						WheelRotate.instance.setRotation(true);
						WheelRotate.instance.Rotate();

						isFirstSwipeReady = false;
					}
				}
			}
			else if (t.phase == TouchPhase.Ended)
			{
				// A lifted finger re-arms the one-shot rotation for the next touch.
				isFirstSwipeReady = true;
			}
		}
		else
		{
			swipeDirection = Swipe.None;
		}

	}
}
