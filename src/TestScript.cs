/*
 * Fades a "Time Freeze" UILabel from opaque to transparent with LeanTween on start and again on
 * each left mouse click. It also holds tweens that slide a level-completed prompt's parts and
 * pulse a money icon's scale.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	public GameObject MoneyIcon;
	public GameObject Panel_LevelCompletedPrompt;
	public UILabel myLabel;

	string niceTime = "00:40";

	// Use this for initialization
	void Start () {
		myLabel.text = "Time Freeze";
		// Tweens a value from 1 to 0 over 0.5 s after a 0.1 s delay, and CallColorTween applies
		// each step as the label's alpha.
		LeanTween.value (myLabel.gameObject, CallColorTween, 1f, 0f, 0.5f).setOnComplete( () =>{
			}).setDelay (0.1f);
	}
	
	void CallColorTween(float pos)
	{
		myLabel.color = new Color (1f, 1f, 1f, pos);
		myLabel.text = "Time Freeze";
	}

	void CoinsAnimation()
	{
		LeanTween.moveLocal (Panel_LevelCompletedPrompt.transform.FindChild ("prompt").gameObject, new Vector3 (-235, 0, 0), .5f).setEase (LeanTweenType.easeInOutExpo).setOnComplete (() => {

			}).setDelay (.3f).setUseEstimatedTime (true);

		LeanTween.moveLocal (Panel_LevelCompletedPrompt.transform.FindChild ("prompt/prompt_inner").gameObject, new Vector3 (485, -19.9f, 0), .5f).setEase (LeanTweenType.easeInQuart).setOnComplete (() => {
		}).setDelay (.3f).setUseEstimatedTime (true);
	}

	void CallMoneyScale()
	{
		// Scales between 1 and 1.06 at 1 s per leg, ping-ponging with a repeat count of 12. The
		// completion handler then puts the scale back to 1.
		LeanTween.value (MoneyIcon.gameObject, CallLeanTweenOnMoneyIcon, 1f, 1.06f, 1f).setRepeat (12).setEase (LeanTweenType.linear).setLoopPingPong().
			setOnUpdate((float pos)=>{
				MoneyIcon.transform.localScale = new Vector3 (pos, pos, 1);
			}).
			setOnComplete(()=>{
				MoneyIcon.transform.localScale = new Vector3 (1, 1, 1);
		});
	}

	void CallLeanTweenOnMoneyIcon(float pos)
	{
		MoneyIcon.transform.localScale = new Vector3 (pos, pos, 1);
	}

	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			Start();
		}
	}
}
