/*
 * Changes the speed of a spinner animation with completed swipes: the first touch's press point is
 * stored, and on release the drag is measured anywhere on screen. A drag longer than
 * minSwipeLength calls GameStart_true and is sorted into four directions with the same 30-degree
 * bands as SwipeManager. Up or Right adds 0.5 to the "mySpeed" parameter of every child's
 * Animator, and Down or Left subtracts 0.5. The limits are checked against the first child only.
 * The class shares the Swipe enum but has its own static swipeDirection.
 */
using UnityEngine;

public class SwipeManage_mainMenuSpinner : MonoBehaviour {

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;

	public static Swipe swipeDirection;

	#region for accept swipe square
	public float minSwipeLength = 200f;
	#endregion


	void Update()
	{
		DetectSwipe();
	}

	public void DetectSwipe()
	{
		if (Input.touches.Length > 0)
		{
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began)
			{
				firstPressPos = new Vector2(t.position.x, t.position.y);
			}
			// The gesture is judged once, at release, rather than on every move.
			if (t.phase == TouchPhase.Ended)
			{
				secondPressPos = new Vector2(t.position.x, t.position.y);
				currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

				// A short drag returns early, so swipeDirection keeps its last value and no speed
				// changes.
				if (currentSwipe.magnitude > minSwipeLength)
				{
					Game_Manager.instance.GameStart_true();
				}
				else
				{
					return;
				}

				currentSwipe.Normalize();


				if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					swipeDirection = Swipe.Up;
					
					// Speed rises only while child 0 reads below 10. From 9.8, one swipe gives
					// 10.3, and later Up or Right swipes do nothing. Every child is expected to
					// carry an Animator with this parameter.
					if (transform.GetChild(0).GetComponent<Animator>().GetFloat("mySpeed") < 10f)
					{
						for (int i = 0; i < transform.childCount; i++)
						{
							transform.GetChild(i).GetComponent<Animator>().SetFloat("mySpeed", transform.GetChild(i).GetComponent<Animator>().GetFloat("mySpeed") + 0.5f);
						}
					}
				}
				else if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					swipeDirection = Swipe.Down;
					// Speed falls only while child 0 reads above 1.5. From 2.0, one swipe gives
					// 1.5, and then further Down swipes stop.
					if (transform.GetChild(0).GetComponent<Animator>().GetFloat("mySpeed") > 1.5f)
					{
						for (int i = 0; i < transform.childCount; i++)
						{
							transform.GetChild(i).GetComponent<Animator>().SetFloat("mySpeed", transform.GetChild(i).GetComponent<Animator>().GetFloat("mySpeed") - 0.5f);
						}
					}
				}
				else if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					swipeDirection = Swipe.Left;
					// Left uses the same lower bound and step as Down.
					if (transform.GetChild(0).GetComponent<Animator>().GetFloat("mySpeed") > 1.5f)
					{
						for (int i = 0; i < transform.childCount; i++)
						{
							transform.GetChild(i).GetComponent<Animator>().SetFloat("mySpeed", transform.GetChild(i).GetComponent<Animator>().GetFloat("mySpeed") - 0.5f);
						}
					}
				}
				else if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					swipeDirection = Swipe.Right;
					if (transform.GetChild(0).GetComponent<Animator>().GetFloat("mySpeed") < 10f)
					{
						for (int i = 0; i < transform.childCount; i++)
						{
							transform.GetChild(i).GetComponent<Animator>().SetFloat("mySpeed", transform.GetChild(i).GetComponent<Animator>().GetFloat("mySpeed") + 0.5f);
						}
					}
				}
			}
		}
		else
		{
			// Without a touch, the direction resets, but the animator speeds are kept.
			swipeDirection = Swipe.None;
		}

	}
}
