using UnityEngine;
using System;

/// <summary>
/// The toast on the TextFlyZone / TextFlyZone_Long prefabs: it shows a short message on its
/// "Label" child, rises into view, holds, rises away and destroys itself.
/// </summary>
public class PopupAchievement : MonoBehaviour
{
	/// <summary>
	/// Shows text for holdTime seconds; moveTime is the time of the move in and of the move out.
	/// Unscaled time is used, because many toasts are raised while the game is paused.
	/// </summary>
	public void ShowPopup (string text, float moveTime, float holdTime)
	{
		transform.FindChild ("Label").GetComponent<UILabel> ().text = text;

		LeanTween.moveLocalY (gameObject, 260f, moveTime)
			.setEase (LeanTweenType.easeOutCubic).setUseEstimatedTime (true)
				.setOnComplete (() => {
					LeanTween.moveLocalY (gameObject, 450f, moveTime).setOnComplete (() => {
						// The panel holding the toast may already be gone after a scene load.
						if (this != null) {
							Destroy (gameObject);
						}
					}).setEase (LeanTweenType.easeInCubic).setUseEstimatedTime (true).setDelay (holdTime);
		});
	}
}
