/*
 * Runs a countdown mood meter. UpdateProgress sets five fill bars from a starting value, then an
 * iTween counts that value down to zero over the given time. Each tween step calls
 * TweenedSomeValue, which grows the bar for the current 20-point band, swaps the sprite on
 * CharObject, sets charScript.Tip_price and toggles BlinkObject. When the tween ends,
 * OnFullProgress sends leaveCustomer to the grandparent object. Pause, resume and cancel all act
 * on that same tween.
 */
using UnityEngine;

public class MoodScript : MonoBehaviour {

	/// <summary>
	/// One bar per 20-point band, from index 0 (above 80) down to index 4 (20 or below); a bar
	/// fills after 20 one-point steps of 0.05 each.
	/// </summary>
	public UI2DSprite [] MoodImage;
	/// <summary>
	/// Index 0 is used above 60, index 1 from 21 to 60, and index 2 at 20 or below.
	/// </summary>
	public Sprite[] CharImage;
	public GameObject CharObject;
	public GameObject BlinkObject;
	public int barvalue;
	private int ranBlink;
	private int previousValue;
	
	private int Value = 100;


	// Use this for initialization
	void Start () {

		MoodImage [4].fillAmount = 0;
		MoodImage [3].fillAmount = 0;
		MoodImage [2].fillAmount = 0;
		MoodImage [1].fillAmount = 0;
		MoodImage [0].fillAmount = 0;

		Value = 100;
		BlinkObject.SetActive (false);
	}


	public void UpdateProgress(float currentTime, int Val)
	{
		// At 100 or more, every bar starts empty; lower values get their earlier bands prefilled
		// by ResetMoodImage.
		if (Val >= 100) {
			Start ();
		} else {
			ResetMoodImage (Val);
		}

		iTween.ValueTo(this.gameObject,
		               iTween.Hash("from", Val,
		            		   "to", 0.0f,
		                   "time", currentTime,
		                   "onupdate", "TweenedSomeValue",
		                   "onComplete", "OnFullProgress",
		                   "onCompleteTarget", this.gameObject));

		// The integer Range excludes its upper bound, so the blink divisor is 3 to 7.
		ranBlink = Random.Range (3, 8);
	}

	public void TweenedSomeValue(int val) {
		Value = val;
		barvalue = val;
		// The previousValue check keeps repeated calls with the same value from adding fill twice.
		if (Value > 80 && previousValue != val) {
			MoodImage [0].fillAmount += 0.05f;
			MoodImage [1].fillAmount = 0;
			MoodImage [2].fillAmount = 0;
			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;

			CharObject.GetComponent<UI2DSprite>().sprite2D = CharImage[0];
			CharObject.GetComponent<charScript>().Tip_price = 4;
		 	
		} else if (Value > 60 && Value <= 80 && previousValue != val) {
			MoodImage [1].fillAmount += 0.05f;
			MoodImage [2].fillAmount = 0;
			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;

			CharObject.GetComponent<UI2DSprite>().sprite2D = CharImage[0];
			CharObject.GetComponent<charScript>().Tip_price = 3;
			
		} else if (Value > 40 && Value <= 60 && previousValue != val) {
			MoodImage [2].fillAmount += 0.05f;
			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;
			
			CharObject.GetComponent<UI2DSprite>().sprite2D = CharImage[1];
			CharObject.GetComponent<charScript>().Tip_price = 2;

		} else if (Value > 20 && Value <= 40 && previousValue != val) {
			MoodImage [3].fillAmount += 0.05f;
			MoodImage [4].fillAmount = 0;
			
			CharObject.GetComponent<UI2DSprite>().sprite2D = CharImage[1];
			CharObject.GetComponent<charScript>().Tip_price = 0;
		} else if (Value <= 20 && previousValue != val) {
			MoodImage [4].fillAmount += 0.05f;
			
			CharObject.GetComponent<UI2DSprite>().sprite2D = CharImage[2];
			CharObject.GetComponent<charScript>().Tip_price = 0;
		}

		previousValue = val;

		// Blink shows on multiples of ranBlink: with 5, at 95, 90 and so on. A value of 0 also
		// matches.
		if (val % ranBlink == 0) {
			BlinkObject.SetActive(true);
		}
		else {
			BlinkObject.SetActive(false);
		}
       
	 }
	
	  
	  
	public void OnFullProgress (){
		Value = 0;
		// Reached only when the tween runs to its end, not after CancelTimer.
		transform.parent.parent.gameObject.SendMessage ("leaveCustomer", false);
	  }


	public void CancelTimer (){
			iTween.Stop(this.gameObject); // To Stop/Cancel the iTween

		// Hiding the blink here keeps it from staying lit once updates stop.
		BlinkObject.SetActive (false);
	}



	public void PauseTimer (){
		iTween.Pause(this.gameObject);
		
		BlinkObject.SetActive (false);
	}
	
	public void ResumeTimer (){
		iTween.Resume(this.gameObject);

		BlinkObject.SetActive (false);

	}


	/// <summary>
	/// Example: V=70 falls in 61–80, so bar 0 is full, bar 1 gets (80-70)*0.05 = 0.5, and Tip_price
	/// is 3. A V above 100 is clamped to 100.
	/// </summary>
	void ResetMoodImage(int V){

		MoodImage [0].fillAmount = 0;
		MoodImage [1].fillAmount = 0;
		MoodImage [2].fillAmount = 0;
		MoodImage [3].fillAmount = 0;
		MoodImage [4].fillAmount = 0;

		if (V <= 100) {
			Value = V;
		} else {
			Value = 100;
		}

		if (Value > 80) {
			float newV = 100 - Value;
			MoodImage [0].fillAmount += newV * 0.05f;
			CharObject.GetComponent<charScript>().Tip_price = 4;

			MoodImage [1].fillAmount = 0;
			MoodImage [2].fillAmount = 0;
			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;
			
		} else if (Value > 60 && Value <= 80) {
			float newV = 80 - Value;
			MoodImage [0].fillAmount = 1;
			MoodImage [1].fillAmount += newV * 0.05f;
			CharObject.GetComponent<charScript>().Tip_price = 3;

			MoodImage [2].fillAmount = 0;
			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;
			
		} else if (Value > 40 && Value <= 60) {
			float newV = 60 - Value;
			MoodImage [0].fillAmount = 1;
			MoodImage [1].fillAmount = 1;
			MoodImage [2].fillAmount += newV * 0.05f;
			CharObject.GetComponent<charScript>().Tip_price = 2;

			MoodImage [3].fillAmount = 0;
			MoodImage [4].fillAmount = 0;
			
		} else if (Value > 20 && Value <= 40) {
			float newV = 40 - Value;
			MoodImage [0].fillAmount = 1;
			MoodImage [1].fillAmount = 1;
			MoodImage [2].fillAmount = 1;
			MoodImage [3].fillAmount += newV * 0.05f;
			CharObject.GetComponent<charScript>().Tip_price = 0;
			MoodImage [4].fillAmount = 0;
		} else if (Value <= 20) {
			float newV = 20 - Value;
			MoodImage [0].fillAmount = 1;
			MoodImage [1].fillAmount = 1;
			MoodImage [2].fillAmount = 1;
			MoodImage [3].fillAmount = 1;
			MoodImage [4].fillAmount += newV * 0.05f;
			CharObject.GetComponent<charScript>().Tip_price = 0;
		}
	}


}
