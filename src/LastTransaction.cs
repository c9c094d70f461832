/*
 * Hides both story objects, then finds ShopParent and has its ShopScript play the tutorial pop-up.
 */
using UnityEngine;

public class LastTransaction : MonoBehaviour {

    public GameObject StoryPanel;
    public GameObject CanvasPage;


    public void CanvasFalse()
    {
        StoryPanel.SetActive(false);
        CanvasPage.SetActive(false);

        GameObject.Find("ShopParent").GetComponent<ShopScript>().PlayTutorialPopUp();
    }
}
