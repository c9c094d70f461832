/*
 * Plays the express-delivery animation, then applies the delivery's results. StartFromHere fills
 * two bridge sprites, CallVanMethod drives the van across them, ReverseBridge empties the bridges,
 * and onCompletePointFunc adds the stored cash to level expenses and refills the food value for
 * LevelDataManager.WhichDeliveryPerform. Each stage starts from the completion callback of the one
 * before. The whole chain takes about 1.6 s: 0.3 + 0.2 for the bridges, 0.2 + 0.2 + 0.4 for the
 * van, and 0.1 + 0.2 to retract.
 */
using UnityEngine;

public class ExpressDeliveryScript : MonoBehaviour {


	public GameObject Bridge_1;
	public GameObject Bridge_2;
	public GameObject Van;

	int CuttingCash;


	public void StartFromHere(int DeliveryCash)
	{
		
		LevelDataManager.isFreeDeliveryInProgress=true;
		CuttingCash=DeliveryCash;

		Van.SetActive(false);
		Van.transform.localScale=new Vector3(0.5f,0.5f,1);

		Bridge_1.gameObject.GetComponent<UI2DSprite>().fillAmount=0;

		Bridge_2.gameObject.GetComponent<UI2DSprite>().fillAmount=0;

			// The bridges are updated both by bridge_CallOnUpdate and by the setOnUpdate lambda,
			// and both write the same fill value to both sprites.
			LeanTween.value(Bridge_1.gameObject,bridge_CallOnUpdate, 0.0f, 1.0f,.2f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float pos) => {
			Bridge_1.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
			Bridge_2.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
		}).setDelay(.3f).setOnComplete(() => {
			CallVanMethod();
		});

	}

	void bridge_CallOnUpdate(float pos)
	{
		Bridge_1.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
		Bridge_2.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
	}
	void CallVanMethod()
	{
		Van.SetActive(true);
		Van.transform.localPosition=new Vector3(-790,33,0);

		// Movement and scale run in parallel with matching timings, so the van grows from 0.5 to
		// 0.6 while entering and to full size while leaving.
		LeanTween.moveLocal(Van.gameObject,new Vector3(-460,-18,0),.2f).setEase(LeanTweenType.easeOutCubic).setUseEstimatedTime(true).setOnComplete(() => {
			LeanTween.moveLocal(Van.gameObject,new Vector3(1280,-350,0),.4f).setOnComplete(() => {
				Van.gameObject.SetActive(false);
				ReverseBridge();
			}).setEase(LeanTweenType.easeInCubic).setUseEstimatedTime(true).setDelay(.2f);
		});

		LeanTween.scale(Van.gameObject,new Vector3(.6f,.6f,1),.2f).setEase(LeanTweenType.easeOutCubic).setUseEstimatedTime(true).setOnComplete(() => {
			LeanTween.scale(Van.gameObject,new Vector3(1,1,1),.4f).setOnComplete(() => {
				
			}).setEase(LeanTweenType.easeInCubic).setDelay(.2f);
		});

	}

	void ReverseBridge()
	{
		Van.SetActive(false);
		Bridge_1.gameObject.GetComponent<UI2DSprite>().fillAmount=1;
		
		Bridge_2.gameObject.GetComponent<UI2DSprite>().fillAmount=1;
		
		LeanTween.value(Bridge_1.gameObject,bridge_CallOnUpdate, 1.0f, 0.0f,.2f).setEase(LeanTweenType.easeOutSine).setOnUpdate((float pos) => {
			Bridge_1.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
			Bridge_2.gameObject.GetComponent<UI2DSprite>().fillAmount=pos;
		}).setDelay(.1f).setOnComplete(() => {
			onCompletePointFunc();
		});
	}
	void onCompletePointFunc()
	{
		LevelDataManager.isFreeDeliveryInProgress=false;
		LevelDataManager.isOnceUpdateTransaction=true;
		
		LevelDataManager.level_expenses_cash += CuttingCash;
		
		if(LevelDataManager.ModeNumber==1)
		{
			// The index is read from LevelDataManager.WhichDeliveryPerform at completion, not
			// captured in StartFromHere, so it must still be set when the animation ends; it is
			// reset to -1 right after.
			LevelDataManager.FoodTextValue[LevelDataManager.WhichDeliveryPerform]=LevelDataManager.TotalFoodTextValue[LevelDataManager.WhichDeliveryPerform];
			PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);
			LevelDataManager.WhichDeliveryPerform=-1;

		// On level 3, while those tutorial values are 1 and 0, the recipe tutorial starts on the
		// NewGamePlay component of "UI Root" if one is present.
		if(LevelDataManager.LevelNo==3 && LevelDataManager.level_tutorial_value==1 && LevelDataManager.third_level_tutorial_value==0)
		{
		if(GameObject.Find("UI Root").GetComponent<NewGamePlay>()!=null)
				{
					GameObject.Find("UI Root").GetComponent<NewGamePlay>().SetTutorialForRecipe();
				}
		}

			gameObject.SetActive(false);
			
		}
		else if(LevelDataManager.ModeNumber==2)
		{
			LevelDataManager.FoodTextValue2[LevelDataManager.WhichDeliveryPerform]=LevelDataManager.TotalFoodTextValue2[LevelDataManager.WhichDeliveryPerform];
			PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);
			LevelDataManager.WhichDeliveryPerform=-1;
			gameObject.SetActive(false);

		}

	}
}
