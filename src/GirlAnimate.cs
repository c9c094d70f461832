/*
 * Toggles a tutorial box and character on every left mouse press. Showing flies them in with a
 * short spring; hiding snaps them straight back to their start points.
 */
using UnityEngine;

public class GirlAnimate : MonoBehaviour {

	public GameObject TutorialOn;
	public bool isToggle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{

				isToggle=!isToggle;		
				
				// TutorialOn needs TutBox and Girl children; the first press sets isToggle true
				// and shows them.
				TweenForTutBoxAndGirl(TutorialOn.transform.FindChild("TutBox").gameObject,TutorialOn.transform.FindChild("Girl").gameObject,isToggle);
			
		}
	}

	void TweenForTutBoxAndGirl(GameObject tutBox,GameObject tutgirl,bool isActive)
	{

		if(isActive)
		{
				{
			// Each piece first moves to its start point over 0.1 s, then after a 0.1 s delay
			// springs to its resting place over 0.3 s; the completion callbacks snap the exact
			// positions.
			LeanTween.moveLocalY(tutBox.gameObject,800,.1f).setEase(LeanTweenType.easeInExpo).setOnComplete(() => {	
				tutBox.gameObject.transform.localPosition=new Vector3(15,800,0);			
			}).setUseEstimatedTime(true);
			
			LeanTween.moveLocalY(tutBox.gameObject,322,.3f).setEase(LeanTweenType.easeSpring).setOnComplete(() => {
				tutBox.gameObject.transform.localPosition=new Vector3(15,322,0);

			}).setDelay(.1f).setUseEstimatedTime(true);
			
			
			
			
			LeanTween.moveLocalX(tutgirl.gameObject,1300,.1f).setEase(LeanTweenType.easeInExpo).setOnComplete(() => {
				tutgirl.gameObject.transform.localPosition=new Vector3(1300,-325,0);				
			}).setUseEstimatedTime(true);
			
			LeanTween.moveLocalX(tutgirl.gameObject,446,.3f).setEase(LeanTweenType.easeSpring).setOnComplete(() => {
				tutgirl.gameObject.transform.localPosition=new Vector3(446,-325,0);

			}).setDelay(.1f).setUseEstimatedTime(true);
			}
		}
		else
		{
				{
					tutBox.gameObject.transform.localPosition=new Vector3(15,800,0);

					tutgirl.gameObject.transform.localPosition=new Vector3(1300,-325,0);
			}
		}
	}
}
