/*
 * Moves a food item along a spline over 20 seconds and hands it to any customer it touches. Start
 * replaces the default points with the local positions of the FoodPosition objects. Update
 * destroys the item once it reaches x 900 or once the current mode's level reports completion.
 * OnTriggerEnter passes the item and its product id to the customer's charScript.
 */
using UnityEngine;

public class FoodOrder : MonoBehaviour {
    public GameObject[] FoodPosition;
	public Vector3[] NewPosition= {			
			new Vector3 (-900,-44,0),
			new Vector3 (-653,-35.8f,0),
			new Vector3 (-542,-26,0),                                        
			new Vector3 (-434.5f,-9,0),                                      
			new Vector3 (-330,-13,0),                                        
			new Vector3 (-233.5f,-32,0),                                      
			new Vector3 (-134,-30,0),                                        
			new Vector3 (-25,-16,0),
			new Vector3 (88.7f,-8,0),                                        
			new Vector3 (195,-18,0),                                         
			new Vector3 (317.9f,-34,0),                                      
			new Vector3 (431.4f,-25,0),                                         
			new Vector3 (545,-4,0),                                        
			new Vector3 (639.8f,-11,0),                                       
			new Vector3 (758.6f,-25,0),                                        
			new Vector3 (900,-25,0)};

    public int foodindex;
    private bool FoodCrossedWithoutDeliver=false;
    public Sprite FoodSprite;

		private int uniqueID=-1;
    // Use this for initialization
    void Start () {
		// FoodPosition needs at least as many entries as NewPosition, since each point is
		// overwritten from it.
		for (int i = 0; i < NewPosition.Length; i++) {
			NewPosition [i] = FoodPosition [i].transform.localPosition;
		}
		FoodCrossedWithoutDeliver=false;
        LeanTween.moveSplineLocal(gameObject, NewPosition, 20).setEase(LeanTweenType.linear).setOrientToPath2d(false).setUseEstimatedTime(false);
	}


	public void ChangeSprite()
	{
		gameObject.GetComponent<UI2DSprite> ().sprite2D =FoodSprite;
	}
	  

    // Update is called once per frame
    void Update () {
	
		// The flag makes each removal path run at most once.
		if(transform.localPosition.x>=900 && !FoodCrossedWithoutDeliver)
		{
            FoodCrossedWithoutDeliver=true;
            Destroy (gameObject);
        }
		else
		{
			if(LevelDataManager.ModeNumber==1)
			{
				// Any LevelCompletedOrNot above -1 counts as finished, whatever its value.
				if(NewGamePlay.LevelCompletedOrNot>-1 && !FoodCrossedWithoutDeliver )
				{
		            FoodCrossedWithoutDeliver=true;
		            Destroy (gameObject);

		        }
		     }
      	else if(LevelDataManager.ModeNumber==2)
			{
				if(NewGamePlay2.LevelCompletedOrNot>-1 && !FoodCrossedWithoutDeliver )
				{
		            FoodCrossedWithoutDeliver=true;
		            Destroy (gameObject);

		        }
		     }
		}
    }

    void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == "customer") {
			// If foodindex falls outside MenuMaterialProductId, the touch is ignored.
			if (foodindex >= 0 && foodindex < LevelDataManager.MenuMaterialProductId.Length)
			{
				GameObject.Find (col.gameObject.name).GetComponent<charScript> ().receiveOrder (gameObject, LevelDataManager.MenuMaterialProductId [foodindex]);
			}
		}
    }

	/// <summary>
	/// Destroys the whole item rather than stopping only a tween.
	/// </summary>
	public void CancelLeanTween()
	{
		Destroy(gameObject);
	}

}
