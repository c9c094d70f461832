using UnityEngine;
using System;

/// <summary>
/// Turns a horizontal swipe into a page message for the level map: 1 for the next page (finger
/// moved right to left), 2 for the previous page (left to right). HomeScript.Update reads
/// mMessageIndex and sets it back to 0.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
	public static int mMessageIndex = 0;

	// A swipe must cover this share of the screen width, and more across than up or down.
	public float minSwipeShare = 0.1f;

	Vector3 startPosition;
	bool isSwiping = false;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			startPosition = Input.mousePosition;
			isSwiping = true;
		}

		if (isSwiping && Input.GetMouseButtonUp (0)) {
			isSwiping = false;
			Vector3 delta = Input.mousePosition - startPosition;
			if (Mathf.Abs (delta.x) >= Screen.width * minSwipeShare && Mathf.Abs (delta.x) > Mathf.Abs (delta.y)) {
				if (delta.x < 0) {
					mMessageIndex = 1;
				} else {
					mMessageIndex = 2;
				}
			}
		}
	}
}
