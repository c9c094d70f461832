/*
 * Once a spin finishes, passes the id of the wheel item touching this trigger to the grandparent
 * LotteryController, then clears the shared flag so that at most one award is shown per spin.
 */
using UnityEngine;

public class NavigatorController : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerStay(Collider other)
    {
        if (LotteryController.isCompleteSpin)
        {
            if (other.GetComponent<ItemWheelController>() != null)
            {
                transform.parent.transform.parent.GetComponent<LotteryController>().ViewAward(other.GetComponent<ItemWheelController>().iDItem);
            }
            LotteryController.isCompleteSpin = false;
        }
    }
}
