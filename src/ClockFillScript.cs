/*
 * Plays a timed clock animation for a free delivery and applies the delivery's effects when it
 * ends. CallFillToAnimate stores the delivery index and cash, then runs a fill tween and a
 * pointer-rotation tween of equal length. The pointer tween's completion clears the in-progress
 * flag, adds the cash to level expenses, refills that delivery's food value for the current mode,
 * saves it and hides the object.
 */
using UnityEngine;

public class ClockFillScript : MonoBehaviour {

	GameObject FillObject;
	GameObject PointObject;
	int WhichDelivery=-1;
	int CuttingCash;
	// Use this for initialization
	void Awake()
	{
		FillObject = transform.FindChild("Fill").transform.gameObject;

		PointObject = transform.FindChild("PointParent/Point").transform.gameObject;

	}

	public void CallFillToAnimate(float sec,int WhichDeliveryOrder,int FreeDeliveryCash)
	{
		LevelDataManager.isFreeDeliveryInProgress=true;

		WhichDelivery=WhichDeliveryOrder;
		CuttingCash=FreeDeliveryCash;

		LeanTween.value(FillObject.gameObject, updateValueCallback, 0.0f, 1.0f, sec).setEase(LeanTweenType.easeOutSine);
		// 90 to -270 is one full turn. Both tweens share duration and easing, so the pointer stays
		// in step with the fill, and only this tween carries the completion callback.
		LeanTween.value(PointObject.gameObject, updateRotateValueCallback, 90, -270,sec).setEase(LeanTweenType.easeOutSine).setOnComplete(onCompletePointFunc);
	}

    void updateValueCallback(float pos)
    {
		FillObject.GetComponent<UI2DSprite>().fillAmount=pos;
    }

	void updateRotateValueCallback(float pos)
    {
		
		PointObject.transform.localRotation=Quaternion.Euler(0,0,pos);
		
    }
		void onCompletePointFunc()
		{
		LevelDataManager.isFreeDeliveryInProgress=false;
		LevelDataManager.isOnceUpdateTransaction=true;

		LevelDataManager.level_expenses_cash += CuttingCash;
		LevelDataManager.Logger("LevelDataManager.level_expenses_cash in free"+LevelDataManager.level_expenses_cash);

		if(LevelDataManager.ModeNumber==1)
		{
			// WhichDelivery must be a valid index into both arrays; it stays -1 until
			// CallFillToAnimate runs.
			LevelDataManager.FoodTextValue[WhichDelivery]=LevelDataManager.TotalFoodTextValue[WhichDelivery];
			PlayerPrefsX.SetIntArray("FoodTextValue",LevelDataManager.FoodTextValue);

		}
		else if(LevelDataManager.ModeNumber==2)
		{
			LevelDataManager.FoodTextValue2[WhichDelivery]=LevelDataManager.TotalFoodTextValue2[WhichDelivery];
			PlayerPrefsX.SetIntArray("FoodTextValue2",LevelDataManager.FoodTextValue2);

		}
		LevelDataManager.WhichDeliveryPerform=-1;
		gameObject.SetActive(false);
		LevelDataManager.Logger("complete");


		}
}
