/*
 * Counts down myTimer while StopTimer is true and shows it as mm:ss. In the last minute it marks
 * closing soon, and under 11 seconds it starts an alarm sound and icon animation. It stops once
 * the timer reaches one second.
 */
using UnityEngine;

public class NewTimerScript : MonoBehaviour {
	public UILabel myLabel;
	public float myTimer;
	public bool StopTimer;
	public bool TimeFinish;
	public bool ClosingSoonActive;
	public bool TimerAnimationPlay;
	public GameObject TimeIcon;
	private bool isTimeFlash;

	void Awake()
	{
		TimeFinish = false;
		TimerAnimationPlay = false;
		ClosingSoonActive = false;
		isTimeFlash = false;
	}

	// Update is called once per frame
	void Update () {
		if (StopTimer) 
		{
			// The countdown ends at 1 rather than 0. Then TimeFinish is set and StopTimer cleared,
			// so later frames do nothing.
			if (myTimer > 1) 
			{
				if (!StoreManagerScript.isInstantFreezeTimerActive) 
				{
					myTimer -= Time.deltaTime;
				}

				// For 95.7 seconds, min is 1 and sec is 35, giving "01:35".
				int min = Mathf.FloorToInt(myTimer / 60); //This gives the minute.
				int sec = Mathf.FloorToInt(myTimer - min * 60);
				if (min < 1) 
				{
					if(sec < 31 && !ClosingSoonActive)
					{
						ClosingSoonActive = true;
					}
					// TimerAnimationPlay keeps the looping sound and animation from restarting
					// each frame.
					if(sec < 11 && !TimerAnimationPlay)
					{
						TimerAnimationPlay = true;
						SoundManager.DPlayMusicInstance ("TimerRemaining", true, false, 1f,0);
						TimeIcon.GetComponent<Animation> ().Play ();
						TimeIcon.GetComponent<TweenRotation> ().enabled = false;
					}
				}
				string niceTime = string.Format ("{0:00}:{1:00}", min, sec);

				if (!StoreManagerScript.isInstantFreezeTimerActive) 
				{
					myLabel.text = niceTime;
				} 
				else if(!isTimeFlash) 
				{
					// While freeze is active, the flash starts once. After 0.2 s the label's alpha
					// ping-pongs, then 3.5 s later the time captured in that frame is restored.
					isTimeFlash = true;
					myLabel.text = "Time Freeze";
					LeanTween.delayedCall (gameObject, 0.2f, () => {
						myLabel.color = new Color(1f, 1f, 1f, 1f);
						LeanTween.value(myLabel.transform.gameObject,CallColorTween, 1f, 0f, 0.5f).
						setEase(LeanTweenType.pingPong).setRepeat(6).setOnUpdate((float pos) => {
							myLabel.color = new Color(1f, 1f, 1f, pos);
							myLabel.text = "Time Freeze";
						});
						LeanTween.delayedCall (gameObject, 3.5f, () => {
							myLabel.color = new Color(1f, 1f, 1f, 1f);
							myLabel.text = niceTime;
						});
					});
				}
				TimeFinish = false;
			} 
			else 
			{
				TimeFinish = true;
				StopTimer = false;
				if(TimerAnimationPlay)
				{
					TimerAnimationPlay = false;
					SoundManager.StopMusic ("TimerRemaining");
					TimeIcon.GetComponent<Animation> ().enabled = false;
				}
			}
		}
	}
	private void CallColorTween (float pos) 
	{
		myLabel.color = new Color (1f, 1f, 1f, pos);
		myLabel.text = "Time Freeze";
	}
	public void StopTimeIcon()
	{
		if(TimerAnimationPlay)
		{
			TimerAnimationPlay = false;
			SoundManager.StopMusic ("TimerRemaining");
			TimeIcon.GetComponent<Animation> ().enabled = false;
		}
	}
}
