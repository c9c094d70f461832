using UnityEngine;

/// <summary>
/// Example script showing how to use the UIDragDropItem component.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Surface (Example)")]
public class ExampleDragDropSurface : MonoBehaviour
{
	/// <summary>
	/// Determine whether the dropped object should be rotated to match the target surface or not.
	/// </summary>

	public bool rotatePlacedObject = false;

	/// <summary>
	/// "Drop" the specified game object
	/// </summary>

	void OnDrop (GameObject go)
	{
		// Only candy tagged deliverCandy is destroyed; any other dropped object is left untouched.
		if(go.gameObject.tag== "deliverCandy")
			{
		Destroy(go.gameObject);
		}
	}
}
