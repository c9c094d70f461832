/*
 * Handles dropping a candy item: a drop on a surface tagged "customer" either spends one stored
 * candy or resets the count to 25, then cancels the customer's Mood timer and updates its
 * progress. Any other drop returns the item to where it was when last enabled.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem : UIDragDropItem
{
	public  GameObject prefab;
	
	/// <summary>
	/// Captured on each enable and restored whenever the drop misses a customer.
	/// </summary>
	public Vector3 OriginalPosition;

	void OnEnable()
	{
		OriginalPosition = transform.localPosition;
	}

	protected override void OnDragDropRelease (GameObject surface)
	{
		if(surface!=null)
		{
		if(surface.gameObject.tag=="customer")
			{

			// When this flag is zero, a candy is spent only if any remain; any other value resets
			// the count to 25 instead.
			if(LevelDataManager.CandyRefilledNotWork==0)
				{
				if(LevelDataManager.TotalCandy>0)
					{
						surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().CancelTimer();
						int barvalue=surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().barvalue;
						barvalue=100;
						LevelDataManager.TotalCandy=LevelDataManager.TotalCandy-1;
						// Persists the new count so it survives between sessions.
						PlayerPrefs.SetInt("TotalCandy",LevelDataManager.TotalCandy);
						surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().UpdateProgress(50f,barvalue);

					}
				}
			else
			{
				surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().CancelTimer();
				int barvalue=surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().barvalue;
				barvalue=100;
				LevelDataManager.TotalCandy=25;
				PlayerPrefs.SetInt("TotalCandy",LevelDataManager.TotalCandy);
				surface.transform.FindChild("Parent").transform.FindChild("Mood").GetComponent<MoodScript>().UpdateProgress(50f,barvalue);
			}

			}
		else
		{
			// A non-customer surface sends the candy back, as does a drop on no surface below.
			transform.localPosition=OriginalPosition;
		}
		}
		else
		{
			transform.localPosition=OriginalPosition;
		}
		// Base drag-drop handling runs last, on every path.
		base.OnDragDropRelease(surface);
	}

}
