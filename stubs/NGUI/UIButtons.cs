// Stand-in for the NGUI library: buttons, the button message, drag and drop, and NGUITools.
using UnityEngine;

/// <summary>
/// The colours a button shows in each state. They are only held: nothing is drawn.
/// </summary>
[StandIn]
public class UIButtonColor : MonoBehaviour
{
	public Color hover = new Color (1f, 1f, 1f, 1f);
	public Color pressed = new Color (1f, 1f, 1f, 1f);
	public Color disabledColor = new Color (0.5f, 0.5f, 0.5f, 1f);

	Color mDefaultColor = new Color (1f, 1f, 1f, 1f);

	public Color defaultColor {
		get { return mDefaultColor; }
		set { mDefaultColor = value; }
	}
}

[StandIn]
public class UIButton : UIButtonColor
{
}

/// <summary>
/// Scales the button when pressed; nothing is drawn, so it is only a component to enable or disable.
/// </summary>
[StandIn]
public class UIButtonScale : MonoBehaviour
{
}

/// <summary>
/// On a tap (the OnClick message) sends functionName to target, or to its own object when target is
/// not set, with the tapped object as the argument. A receiver is not required.
/// </summary>
[StandIn]
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick ()
	{
		if (enabled) {
			Send ();
		}
	}

	void Send ()
	{
		if (string.IsNullOrEmpty (functionName)) {
			return;
		}
		GameObject receiver = (target != null) ? target : gameObject;
		receiver.SendMessage (functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// An item that can be dragged and dropped. There is no pointer here: the host drops it by calling
/// OnDragDropRelease(surface) (as a message). The surface gets OnDrop(item), as NGUI's UICamera does.
/// With cloneOnDrag, NGUI drags a copy and destroys the copy on release, so the item itself never
/// leaves its place: here the surface gets a copy of the item, destroyed at once.
/// </summary>
[StandIn]
public class UIDragDropItem : MonoBehaviour
{
	public bool cloneOnDrag = false;

	protected virtual void OnDragDropRelease (GameObject surface)
	{
		GameObject dropped = gameObject;
		if (cloneOnDrag) {
			dropped = Instantiate (gameObject);
			dropped.transform.SetParent (transform.parent, false);
			Destroy (dropped);
		}
		if (surface != null) {
			surface.SendMessage ("OnDrop", dropped, SendMessageOptions.DontRequireReceiver);
		}
		// Nothing was lifted, reparented or disabled when the drag began, so there is nothing else
		// to put back: the item stays under its parent where the subclass left it.
	}
}

public static class NGUITools
{
	/// <summary>
	/// Activates or deactivates the object. As in NGUI, activating an object whose children are all
	/// inactive activates those children too (and so on down).
	/// </summary>
	public static void SetActive (GameObject go, bool state)
	{
		if (go == null) {
			return;
		}
		if (state) {
			Activate (go.transform);
		} else {
			go.SetActive (false);
		}
	}

	static void Activate (Transform t)
	{
		t.gameObject.SetActive (true);
		for (int i = 0; i < t.childCount; i++) {
			if (t.GetChild (i).gameObject.activeSelf) {
				return;
			}
		}
		for (int i = 0; i < t.childCount; i++) {
			Activate (t.GetChild (i));
		}
	}
}
