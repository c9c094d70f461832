using UnityEngine;

/// <summary>
/// Sits on each prize slot of the lucky wheel. LotteryController.SetItemProduct gives the slot its
/// prize id, and NavigatorController reads it from the slot under the pointer.
/// </summary>
public class ItemWheelController : MonoBehaviour
{
	public int iDItem;
}
