/*
 * Fills the restock panel's ingredient slots from saved lock and count arrays. It also closes that
 * panel and the recipe prompt, and handles the popup shown when a new recipe is unlocked. The
 * panels share Time.timeScale: opening the recipe prompt sets it to 0, and each close handler sets
 * it back to 1. The field nr holds the popup that NewRecipeMethodCalling creates and that
 * OnNewRecipeOkButton destroys. ResetCoinsOnTable moves only inactive coin and tip objects, so
 * calling SetDeActivateCoinsOnTable first returns all twelve to their start positions.
 */
using UnityEngine;
using System.Linq;

public partial class NewGamePlay : MonoBehaviour {

	/// <summary>
	/// Fills the ingredient stock panel: unlocked slots get their icon, a count label and an alpha
	/// pulse, locked slots get the question mark and no label. The argument is not read, so the
	/// result is the same for any value.
	/// </summary>
	private void OnPhoneCallingButt(int val) 
	{
		// The same totals array serves as the denominator for every slot's "count/total" label and
		// for the full-stock test.
		int[] TotalFoodTextValue = LevelDataManager.TotalFoodTextValue;
	
		
		// Saved arrays replace the in-memory ones only when their key exists; otherwise the values
		// already in LevelDataManager are used. Both arrays are indexed up to FoodBox.Length - 1,
		// so they must be at least as long as FoodBox.
		if(PlayerPrefs.HasKey("FoodLockValue"))
		{
			LevelDataManager.FoodLockValue= PlayerPrefsX.GetIntArray("FoodLockValue");
		}
		if(PlayerPrefs.HasKey("FoodTextValue"))
		{
			LevelDataManager.FoodTextValue= PlayerPrefsX.GetIntArray("FoodTextValue");
		}
		
		LevelDataManager.Logger("LevelDataManager.FoodLockValue "+LevelDataManager.FoodLockValue.Length);
		
		// Each index picks a row and a child named after the index. Indexes 0–6 use uppertitle_1,
		// 7–13 use uppertitle_2 and 14 and up use uppertitle_3; for example, index 9 resolves to
		// "uppertitle_2/9/Bg/icon".
		for(int Food_Index = 0; Food_Index < FoodBox.Length; Food_Index++)
		{
     
			if (Food_Index<7)
			{	
				
				// Only a lock value of exactly 1 counts as unlocked; any other value falls to the
				// question-mark branch.
				if(LevelDataManager.FoodLockValue[Food_Index]==1)
				{
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[Food_Index].GetComponent<UI2DSprite>().sprite2D;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				
				// In this row only index 3 gets the smaller 0.7 scale; every other unlocked icon
				// gets 0.8.
				if(Food_Index==3)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.7f,0.7f,1);
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.8f,0.8f,1);
				}
				
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/Label").gameObject.SetActive(true);
				// While ItemReffiledNotWork is 0, the label shows the stock as a fraction, e.g. 3
				// of 10 becomes "3/10". Any other value shows "Full" whatever the counts are.
				if(LevelDataManager.ItemReffiledNotWork==0)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text=    ((LevelDataManager.FoodTextValue[Food_Index].ToString())+"/"+ TotalFoodTextValue[Food_Index].ToString());
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text="Full";
				}
				
				// A slot whose count equals its total fades from 1 down to 0.5, and any other slot
				// fades from 0.5 up to 1. ResetToBeginning runs before from/to are changed so the
				// tween restarts on every refresh. The test reads the counts even when the label
				// says "Full".
				if(LevelDataManager.FoodTextValue[Food_Index]== TotalFoodTextValue[Food_Index])
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				}
				else
				{
				// A locked slot shows QuestionMark at scale 1 and hides its label. Its TweenAlpha
				// is not touched, so it keeps whatever state it last had.
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(1,1,1);
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_1/"+Food_Index+"/Bg/Label").gameObject.SetActive(false);
				
				
				
				}
				
			}
		
		
		// This test is separate from the row-1 test above. For indexes 0–6, neither it nor its
		// else-if matches, so each slot is handled exactly once.
		if(Food_Index>6 && Food_Index<14 )
			{
				
				
				
				if(LevelDataManager.FoodLockValue[Food_Index]==1)
				{
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[Food_Index].GetComponent<UI2DSprite>().sprite2D;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				
				// In the second row, indexes 7, 9 and 10 use the 0.7 scale.
				if(Food_Index==7 || Food_Index==9 ||Food_Index==10)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.7f,0.7f,1);
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.8f,0.8f,1);
				}
				
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/Label").gameObject.SetActive(true);
				if(LevelDataManager.ItemReffiledNotWork==0)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text=   ((LevelDataManager.FoodTextValue[Food_Index].ToString())+"/"+ TotalFoodTextValue[Food_Index].ToString());
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text="Full";
				}
				
				if(LevelDataManager.FoodTextValue[Food_Index]== TotalFoodTextValue[Food_Index])
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(1,1,1);
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_2/"+Food_Index+"/Bg/Label").gameObject.SetActive(false);
				}
				
			}
			else if(Food_Index>13)
			{
				
				if(LevelDataManager.FoodLockValue[Food_Index]==1)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = FoodBox[Food_Index].GetComponent<UI2DSprite>().sprite2D;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				
				// In the third row, indexes 17, 18 and 20 use the 0.7 scale.
				if(Food_Index==17 || Food_Index==18 ||Food_Index==20)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.7f,0.7f,1);
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(0.8f,0.8f,1);
				}
				
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/Label").gameObject.SetActive(true);
				if(LevelDataManager.ItemReffiledNotWork==0)
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text= ((LevelDataManager.FoodTextValue[Food_Index].ToString())+"/"+ TotalFoodTextValue[Food_Index].ToString());
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/Label").GetComponent<UILabel>().text="Full";
				
				}
				
				
				if(LevelDataManager.FoodTextValue[Food_Index]== TotalFoodTextValue[Food_Index])
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				else
				{
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().ResetToBeginning();
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().from=0.5f;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().to=1;
					Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg").GetComponent<TweenAlpha>().PlayForward();
				}
				}
				else
				{
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().sprite2D = QuestionMark;
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").GetComponent<UI2DSprite>().MakePixelPerfect();
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/icon").transform.localScale = new Vector3(1,1,1);
				
				Panel_LevelBurgerFree.transform.FindChild("uppertitle_3/"+Food_Index+"/Bg/Label").gameObject.SetActive(false);
				}
			}
			
			
			
		}
		
	}
	
	/// <summary>
	/// Closing clears the pending delivery choice to -1, zeroes both prices and their labels, and
	/// resumes game time that the panel's opener is expected to have paused.
	/// </summary>
	public void OnPhoneCloseButton()
	{
		soundManager.ButtonSoundPlay();
		Panel_LevelBurgerFree.SetActive(false);
		LevelDataManager.WhichDeliveryPerform=-1;
		freeprice=0;
		expressprice=0;
		ExpressLabel.GetComponent<UILabel>().text="0";
		FreeLabel.GetComponent<UILabel>().text="0";
		Time.timeScale	=1;
	}
	
	/// <summary>
	/// Pauses the game while the recipe prompt is open. The tutorial step is hidden first, so it
	/// only appears when the tutorial condition below holds.
	/// </summary>
	public void OnRecipeButton()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale	=0;
		Panel_RecipePrompt.SetActive(true);
		Panel_RecipePrompt.transform.FindChild("Panel_tutorial/TutorialStep").transform.gameObject.SetActive(false);
		
		
		// Applies only when level_tutorial_value is 1 and third_level_tutorial_value is still 0.
		if(LevelDataManager.level_tutorial_value==1 && LevelDataManager.third_level_tutorial_value==0)
		{
			// The zero-delay call uses estimated (unscaled) time so it still runs with timeScale
			// at 0. It keeps the game paused, swaps TutorialOn for the prompt's tutorial step and
			// raises the first button's sprite depth to 5.
			LeanTween.delayedCall(TutorialOn.gameObject,0,delegate() {
			Time.timeScale	=0;
	   		TutorialOn.SetActive(false);
			Panel_RecipePrompt.transform.FindChild("Panel_tutorial/TutorialStep").transform.gameObject.SetActive(true);
				
			AllButtons[0].GetComponent<UI2DSprite>().depth =5;
			
			
			}).setUseEstimatedTime(true);	
	   
		}
		
		
		
	}
	
	/// <summary>
	/// Resumes game time that OnRecipeButton paused and hides the prompt.
	/// </summary>
	public void CloseButtonOnRecipePrompt()
	{
		soundManager.ButtonSoundPlay();
		Time.timeScale	=1;
		Panel_RecipePrompt.SetActive(false);
	}
	
	public void NewRecipeMethodCalling(int ImageIndex)
	{
	// nr keeps only the most recently created popup; each call overwrites the reference.
	nr = Instantiate(NewRecipeObject,new Vector3(0,0,0),Quaternion.identity) as GameObject ;
	
	// MenuMaterial must have an entry at ImageIndex. Images for indexes below 18 are also moved to
	// local (0.5, 1.5); higher indexes keep the prefab's position.
	nr.gameObject.transform.FindChild("NewRecipeUnlocked/Image").GetComponent<SpriteRenderer>().sprite = MenuMaterial[ImageIndex];
	
	if(ImageIndex<18)
	{
	nr.gameObject.transform.FindChild("NewRecipeUnlocked/Image").transform.localPosition = new Vector3(0.5f,1.5f,0);
	}
	
	// Assigning transform.parent keeps the world transform, so the local scale changes under
	// Panel_Dialog. The next line sets it back to 1.
	nr.transform.parent = Panel_Dialog.transform;
	nr.transform.localScale =new Vector3(1,1,1);	
	
	// Points the OK button's UIButtonMessage at this GameObject so the button's message is
	// delivered to this component rather than to the prefab's own target.
	nr.transform.FindChild("NewRecipeUnlocked/OkButton").GetComponent<UIButtonMessage>().target = this.gameObject;
	soundManager.NewItemUnlockSoundPlay();
	}
	public void OnNewRecipeOkButton()
	
	{
		LevelDataManager.Logger("nr value");
		// Unity's overloaded null check also treats an already destroyed object as null, so a
		// second press skips Destroy. The button sound plays either way.
		if(nr!=null)
		{LevelDataManager.Logger("destroy nr value");
		Destroy(nr);	}
		LevelDataManager.Logger("outer nr value");
		soundManager.ButtonSoundPlay();
		
		
	}
	
	/// <summary>
	/// Indexes 0–5 of both arrays match the six seats, so each array needs at least six entries.
	/// </summary>
	void SetDeActivateCoinsOnTable()
	{
		CoinsOnTable[0].SetActive(false);
		CoinsOnTable[1].SetActive(false);
		CoinsOnTable[2].SetActive(false);
		CoinsOnTable[3].SetActive(false);
		CoinsOnTable[4].SetActive(false);
		CoinsOnTable[5].SetActive(false);
		TipOnCustomer[0].SetActive(false);
		TipOnCustomer[1].SetActive(false);
		TipOnCustomer[2].SetActive(false);
		TipOnCustomer[3].SetActive(false);
		TipOnCustomer[4].SetActive(false);
		TipOnCustomer[5].SetActive(false);
	}
	/// <summary>
	/// Only hidden objects are moved, so coins and tips still on screen stay where they are. Each
	/// object takes its seat's x from seatPositions. Coin heights per seat are 50, 35, 45, 35, 35,
	/// 50, and every tip goes to height 110.
	/// </summary>
	void ResetCoinsOnTable()
	{
		if(!CoinsOnTable[0].activeSelf)
		{
			CoinsOnTable[0].transform.localPosition = new Vector3(seatPositions[0].x,50,0);
		}
		if(!CoinsOnTable[1].activeSelf)
		{
			CoinsOnTable[1].transform.localPosition = new Vector3(seatPositions[1].x,35,0);
		}
		if(!CoinsOnTable[2].activeSelf)
		{
			CoinsOnTable[2].transform.localPosition = new Vector3(seatPositions[2].x,45,0);
		}
		if(!CoinsOnTable[3].activeSelf)
		{
			CoinsOnTable[3].transform.localPosition = new Vector3(seatPositions[3].x,35,0);
		}
		if(!CoinsOnTable[4].activeSelf)
		{
			CoinsOnTable[4].transform.localPosition = new Vector3(seatPositions[4].x,35,0);
		}
		if(!CoinsOnTable[5].activeSelf)
		{
			CoinsOnTable[5].transform.localPosition = new Vector3(seatPositions[5].x,50,0);
		}
		if(!TipOnCustomer[0].activeSelf)
		{
			TipOnCustomer[0].transform.localPosition = new Vector3(seatPositions[0].x,110,0);
		}
		if(!TipOnCustomer[1].activeSelf)
		{
			TipOnCustomer[1].transform.localPosition = new Vector3(seatPositions[1].x,110,0);
		}
		if(!TipOnCustomer[2].activeSelf)
		{
			TipOnCustomer[2].transform.localPosition = new Vector3(seatPositions[2].x,110,0);
		}
		if(!TipOnCustomer[3].activeSelf)
		{
			TipOnCustomer[3].transform.localPosition = new Vector3(seatPositions[3].x,110,0);
		}
		if(!TipOnCustomer[4].activeSelf)
		{
			TipOnCustomer[4].transform.localPosition = new Vector3(seatPositions[4].x,110,0);
		}
		if(!TipOnCustomer[5].activeSelf)
		{
			TipOnCustomer[5].transform.localPosition = new Vector3(seatPositions[5].x,110,0);
		}
	}
}
