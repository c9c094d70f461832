/*
 * Plays a popup that drops in and grows its image while particles start. After four seconds it
 * flies back up and destroys its parent object.
 */
using UnityEngine;
using System;

public class NewRecipePopUp : MonoBehaviour
{
	public GameObject ImageObject;
	public GameObject[] Particles;
	static System.Action nt;

	void Awake ()
	{
		// The image starts at zero scale and grows to 1.5 after a 0.35 s delay.
		ImageObject.transform.localScale = Vector3.zero;
		ShowPopup ();
	}

	public void ShowPopup ()
	{
		LeanTween.moveLocalY (gameObject, 65 , 0.3f)
			.setEase(LeanTweenType.easeOutCubic).setUseEstimatedTime(true)
				.setOnComplete(()=>{
					LeanTween.moveLocalY (gameObject,650 , 0.3f).setOnComplete(()=>
					{
						// During this tutorial state, the recipe tutorial on the "UI Root"
						// NewGamePlay component starts before the popup is destroyed.
						if(LevelDataManager.ModeNumber == 1 && LevelDataManager.LevelNo == 3 && LevelDataManager.level_tutorial_value == 1 && LevelDataManager.third_level_tutorial_value == 0)
						{
							if(GameObject.Find ("UI Root").GetComponent<NewGamePlay> () != null)
							{
								GameObject.Find ("UI Root").GetComponent<NewGamePlay> ().SetTutorialForRecipe ();
							}
						}
						Destroy (transform.parent.gameObject);
					}).setEase (LeanTweenType.easeInCubic).setUseEstimatedTime (true).setDelay (4f);
		});
		LeanTween.scale (ImageObject, new Vector3 (1.5f, 1.5f, 1f), 0.4f)
			.setEase (LeanTweenType.easeInOutBack).setDelay(0.35f).setOnComplete (() => {
		}).setUseEstimatedTime(true);
		LeanTween.delayedCall (ImageObject, 0.3f, () => {
			for(int i = 0; i < Particles.Length; i++)
			{
				Particles[i].SetActive(true);
			}
		}).setUseEstimatedTime(true);
	}
}
